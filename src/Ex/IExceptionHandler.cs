namespace Core.Ex
{
    /// <summary>
    /// The exception window that the application hands in; ExManager passes it the title and the
    /// ExceptionArgs of each exception it processes.
    /// </summary>
    public interface IExceptionHandler
    {
        void HandleException(string exTitle, ExceptionArgs args);
    }
}
