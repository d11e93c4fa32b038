/*
 * Checks a configuration save. BancoDados, Integracao, Email and BaseUrl must each be non-null,
 * and each one's fields are then checked through ChildRules; EmailAdmin must also be a well-formed
 * address. A null section gives only its NotNull error, because FluentValidation skips child rules
 * when the instance is null.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SalvarConfiguracaoValidator : AbstractValidator<SalvarConfiguracaoCommand>
    {
        public SalvarConfiguracaoValidator()
        {
            RuleFor(c => c.BancoDados).NotNull()
                .ChildRules(builder =>
                {
                    builder.RuleFor(b => b.Endereco).CampoObrigatorio();
                    builder.RuleFor(b => b.Usuario).CampoObrigatorio();
                    builder.RuleFor(b => b.Senha).CampoObrigatorio();
                    builder.RuleFor(b => b.Nome).CampoObrigatorio();
                    builder.RuleFor(b => b.Porta).CampoObrigatorio();
                });

            RuleFor(c => c.Integracao).NotNull()
                .ChildRules(builder =>
                {
                    // The When clause applies to CampoObrigatorio here, so LocalGravacaoLog is
                    // required only while GravarLog is true; with GravarLog false it may be left
                    // empty.
                    builder.RuleFor(i => i.LocalGravacaoLog)
                        .CampoObrigatorio()
                        .When(c => c.GravarLog);
                    builder.RuleFor(i => i.LocalInstalacao).CampoObrigatorio();
                });

            RuleFor(c => c.Email).NotNull()
                .ChildRules(builder =>
                {
                    builder.RuleFor(e => e.Endereco).CampoObrigatorio();
                    builder.RuleFor(e => e.Usuario).CampoObrigatorio();
                    builder.RuleFor(e => e.Senha).CampoObrigatorio();
                    builder.RuleFor(e => e.Porta).CampoObrigatorio();
                    builder.RuleFor(e => e.Smtp).CampoObrigatorio();
                });

            // The custom message replaces only the EmailAddress error; an empty value reports
            // whatever CampoObrigatorio produces instead.
            RuleFor(c => c.EmailAdmin).CampoObrigatorio().EmailAddress().WithMessage(string.Format(Strings.P1_Invalido, Strings.EnderecoDeEmail));

            RuleFor(c => c.BaseUrl).NotNull()
                .ChildRules(builder => builder.RuleFor(b => b.UrlAplicacao).CampoObrigatorio());
        }
    }
}
