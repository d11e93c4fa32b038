/*
 * One entry in an approval conversation: its id, who it came from, the text and when; all values
 * arrive through the constructor.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class AprovacaoInteracaoViewModel
    {
        public AprovacaoInteracaoViewModel(long id, string origem, string texto, DateTime data)
        {
            Id = id;
            Origem = origem;
            Texto = texto;
            Data = data;
        }
        public long Id { get; set; }
        public string Origem { get; set; }
        public string Texto { get; set; }
        public DateTime Data { get; set; }
    }
}
