using IxroVo;
using SelbeNix.Services;

namespace SelbeNix.Utils;

public static class Log
{
    /// <summary>
    /// Writes the message as it is (no format string) to the engine's log at verbose level.
    /// </summary>
    public static void Debug(string message)
    {
        WrapperUtil.OutputLog(Logger.LS_VERBOSE, message);
    }
}
