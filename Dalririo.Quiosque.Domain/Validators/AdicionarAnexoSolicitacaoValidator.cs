/*
 * Validates an attachment upload by applying the shared request-id rules, requiring a file name,
 * and requiring a stream with a length greater than zero and below 5,000,000 bytes. A null stream
 * fails both length rules, because comparisons with a null length are false.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class AdicionarAnexoSolicitacaoValidator : AbstractValidator<AdicionarAnexoSolicitacaoCommand>
    {
        public AdicionarAnexoSolicitacaoValidator(IValidator<ISolicitacaoIdCommand> validator)
        {
            Include(validator);

            RuleFor(c => c.FileName)
                .CampoObrigatorio();

            RuleFor(c => c.Stream)
                .Must(stream => stream?.Length > 0)
                    .WithMessage(Strings.ArquivoNaoPodeSerVazio);

            RuleFor(c => c.Stream)
                .Must(stream => stream?.Length < 5000000)
                    .WithMessage(string.Format(Strings.TamanhoUploadExcedido_P1, 5));
        }
    }
}
