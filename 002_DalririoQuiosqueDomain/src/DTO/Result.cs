namespace Dalririo.Quiosque.Domain.DTO
{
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
