using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Formatters;
using System;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Filters
{
    /// <summary>
    /// Writes values other than strings as text/plain in their JSON form without quotes, so the
    /// server time comes out as 2024-01-31T10:15:00-03:00.
    /// </summary>
    public class TextoOutputFormatter : TextOutputFormatter
    {
        public TextoOutputFormatter()
        {
            SupportedMediaTypes.Add("text/plain");
            SupportedEncodings.Add(Encoding.UTF8);
        }

        protected override bool CanWriteType(Type type) => type != typeof(string);

        public override Task WriteResponseBodyAsync(OutputFormatterWriteContext context, Encoding selectedEncoding)
        {
            return context.HttpContext.Response.WriteAsync(JsonSerializer.Serialize(context.Object).Trim('"'), selectedEncoding);
        }
    }
}
