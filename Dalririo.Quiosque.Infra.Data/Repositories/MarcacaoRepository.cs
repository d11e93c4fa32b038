using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    /// <summary>
    /// Punch times are stored to the minute, so seconds never reach the database.
    /// </summary>
    internal class MarcacaoRepository : IMarcacaoRepository
    {
        private readonly WpeContext _context;

        public MarcacaoRepository(WpeContext context)
        {
            _context = context;
        }

        private IQueryable<Marcacao> DoFuncionario(long empresaId, long estabelecimentoId, long funcionarioId)
        {
            return _context.Set<Marcacao>()
                           .Where(m => m.Funcionario.EmpresaId == empresaId &&
                                       m.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                       m.Funcionario.Matricula == funcionarioId);
        }

        /// <summary>
        /// Earliest first. Status tells whether the punch has already been collected.
        /// </summary>
        public Task<List<MarcacaoViewModel>> BuscarMarcacoesDia(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dia, CancellationToken cancellationToken)
        {
            var data = dia.Date;

            return DoFuncionario(empresaId, estabelecimentoId, funcionarioId)
                .Where(m => m.Data == data)
                .OrderBy(m => m.Hora)
                .Select(m => new MarcacaoViewModel
                {
                    DataHora = m.Data.Add(m.Hora),
                    Status = m.Coletada,
                    Coordenadas = LerCoordenadas(m.Geolocalizacao)
                })
                .ToListAsync(cancellationToken);
        }

        public void Adicionar(Marcacao marcacao)
        {
            _context.Add(marcacao);
        }

        /// <summary>
        /// Any punch in the same minute counts, as that is all the stored time holds.
        /// </summary>
        public Task<bool> ValidarMarcacaoExistenteAsync(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataHora, CancellationToken cancellationToken)
        {
            var data = dataHora.Date;
            var hora = new TimeSpan(dataHora.Hour, dataHora.Minute, 0);

            return DoFuncionario(empresaId, estabelecimentoId, funcionarioId)
                .AnyAsync(m => m.Data == data && m.Hora == hora, cancellationToken);
        }

        /// <summary>
        /// Reads back the "latitude,longitude" text; null when it is empty or not in that form.
        /// </summary>
        private static CoordenadasViewModel LerCoordenadas(string geolocalizacao)
        {
            var partes = geolocalizacao?.Split(',');

            if (partes?.Length != 2 ||
                !double.TryParse(partes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude) ||
                !double.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                return null;

            return new CoordenadasViewModel { Latitude = latitude, Longitude = longitude };
        }
    }
}
