namespace Dalririo.Quiosque.IO.Client
{
    /// <summary>
    /// Outcome of a call to the attachment service; a failure carries the service's message.
    /// </summary>
    public class Result
    {
        public Result()
        {
        }

        public Result(bool isValid, string message = null)
        {
            IsValid = isValid;
            Message = message;
        }

        public bool IsValid { get; set; }
        public string Message { get; set; }

        public static Result Fail(string message) => new Result(false, message);
    }

    /// <summary>
    /// Result with the data the service answered; a plain failed Result converts into it.
    /// </summary>
    public class Result<T>
    {
        public Result()
        {
        }

        public Result(bool isValid, T data, string message)
        {
            IsValid = isValid;
            Data = data;
            Message = message;
        }

        public bool IsValid { get; set; }
        public T Data { get; set; }
        public string Message { get; set; }

        public static Result<T> Fail(string message) => new Result<T>(false, default, message);

        public static implicit operator Result<T>(Result result) => new Result<T>(result.IsValid, default, result.Message);
    }
}
