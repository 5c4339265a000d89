/*
 * Runs a console demonstration of the exception pipeline. It configures log4net, stops if another
 * instance holds the program's mutex, and picks the language from the first argument. It then
 * registers descriptions, a window type and a logout callback with ExManager. Only after that does
 * it process exceptions, because ExManager looks up the descriptions and handlers while it
 * processes each one.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Core.Ex;
using Core.Global;
using Core.Language;
using log4net;
using log4net.Config;

namespace Example
{
    /// <summary>The exception window of this example: it prints what ExManager hands it.</summary>
    public class ConsoleExceptionHandler : IExceptionHandler
    {
        public void HandleException(string exTitle, ExceptionArgs args)
        {
            Console.WriteLine("[window] " + exTitle + ": Code=" + args.Code + " Desc=" + args.Desc
                + " SysEvtTraceId=" + args.SysEvtTraceId);
            // Replacing each CRLF with a newline and nine spaces lines up multi-line details, such
            // as an ExternalException's prefix and answer, under the text after the nine-character
            // "[window] " tag.
            Console.WriteLine("         " + args.DtlMsg.Replace("\r\n", "\n         "));
        }
    }

    public static class Program
    {
        /// <summary>dotnet run --project example -- &lt;en|zh&gt; &lt;code&gt;...</summary>
        public static void Main(string[] args)
        {
            // log4net.config is read from the folder of the built binary, not from the working
            // directory.
            XmlConfigurator.Configure(LogManager.GetRepository(Assembly.GetEntryAssembly()),
                new FileInfo(Path.Combine(AppContext.BaseDirectory, "log4net.config")));
            if (ProcessMutex.Instance.CheckProcessRunning())
            {
                Console.WriteLine("The example already runs.");
                return;
            }

            // Only "zh" as first argument selects Chinese; no arguments or any other value gives
            // English.
            LanguageManager.Instance.CurLangage = args.Length > 0 && args[0] == "zh"
                ? LanguageManager.LanguageEnum.Chinese : LanguageManager.LanguageEnum.English;
            ExCodeMsg.PutExDesc("E1001", "对方系统超时", "The other system timed out");
            ExCodeMsg.PutExDesc(ApplicationContext.SessionExpired, "会话已过期，请重新登录", "The session has expired, please log in again");
            ExManager.RegisterExceptionHandlerType(typeof(ConsoleExceptionHandler));
            ExManager.RegisterLogoutExcepCallBack(code => Console.WriteLine("[logout] " + code));

            // Arguments after the language are exception codes; a code equal to
            // ApplicationContext.SessionExpired reaches the logout callback instead of the window.
            foreach (string code in args.Skip(1))
            {
                ExManager.ProcessException(new ExternalException(code, Guid.NewGuid().ToString(), "no answer"),
                    "Payment", showWindow: true);
            }
            try
            {
                throw new InvalidOperationException("The order book is not loaded");
            }
            catch (Exception ex)
            {
                // The same caught exception is wrapped twice, so the window prints both the
                // platform and the plug-in form of its details.
                ExManager.ProcessException(new PlatformException("E2001", ex), "Trade", showWindow: true);
                ExManager.ProcessException(new PluginException("E3001", ex), "Plugin", showWindow: true);
            }

            Console.WriteLine("Press Enter to exit.");
            Console.ReadLine();
            // Freeing the mutex lets a later run pass CheckProcessRunning; it is reached only
            // after Enter is pressed.
            ProcessMutex.Instance.DisPoseMutex();
        }
    }
}
