namespace Dalririo.Quiosque.Domain.DTO
{
	/// <summary>
	/// Outcome of an operation with an optional message for the client.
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
	}

	/// <summary>
	/// Adds a typed payload to Result; the parameterless constructor leaves Data at its default.
	/// </summary>
	public class Result<T> : Result
	{
		public Result()
		{
		}

		public Result(bool isValid, T data, string message = null) : base(isValid, message)
		{
			Data = data;
		}

		public T Data { get; set; }
	}
}
