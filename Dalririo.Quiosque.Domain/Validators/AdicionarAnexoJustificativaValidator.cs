/*
 * Checks a justification attachment upload. It first runs the shared justification-id rules, then
 * requires a file name, a stream that is neither empty nor too large, and one of four content
 * types.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class AdicionarAnexoJustificativaValidator : AbstractValidator<AdicionarAnexoJustificativaCommand>
    {
        public AdicionarAnexoJustificativaValidator(
                                        IValidator<IJustificativaIdCommand> validator)
        {
            Include(validator);

            RuleFor(c => c.FileName)
                .CampoObrigatorio();

            // A null stream fails here, because `null > 0` is false; a zero-length stream fails
            // too.
            RuleFor(c => c.Stream)
                .Must(stream => stream?.Length > 0)
                    .WithMessage(Strings.ArquivoNaoPodeSerVazio);

            // Length is in bytes, so 4,999,999 passes and 5,000,000 fails; a null stream also
            // fails this rule.
            RuleFor(c => c.Stream)
                .Must(stream => stream?.Length < 5000000)
                    .WithMessage(string.Format(Strings.TamanhoUploadExcedido_P1, 5));

            // Only exact, case-sensitive matches pass, so "image/PNG" is rejected while both
            // "image/jpg" and "image/jpeg" are accepted.
            RuleFor(c => c.FormFile.ContentType)
                .NotNull()
                .Must(c => c.Equals("image/jpg") ||
                                   c.Equals("image/jpeg") ||
                                   c.Equals("image/png") ||
                                   c.Equals("application/pdf"))
                .WithMessage(Strings.TipoArquivoNaoPermitido);
        }

    }
}
