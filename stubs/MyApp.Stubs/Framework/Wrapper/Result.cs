// Stand-in for the ERP framework's MyApp.Common.Wrapper.Result<T>: the answer of every command, query and facade call
// (success flag, messages for the toast, data).
namespace MyApp.Common.Wrapper
{
    public class Result<T>
    {
        public bool Succeeded { get; init; }
        public List<string> Messages { get; init; } = new();
        public T Data { get; init; }

        public static Task<Result<T>> SuccessAsync(T data, string? message) => Task.FromResult(Create(true, data, message));

        public static Task<Result<T>> FailAsync(T data, string? message) => Task.FromResult(Create(false, data, message));

        private static Result<T> Create(bool succeeded, T data, string? message) => new()
        {
            Succeeded = succeeded,
            Data = data,
            Messages = message is null ? new() : new() { message }
        };
    }
}
