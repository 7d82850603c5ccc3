/*
 * Formats a message with String.Format and passes it with its numeric level to
 * WrapperUtil.OutputLog; the constants name levels 0 through 4.
 */
using IxroVo;

namespace SelbeNix.Services;

public class Logger
{
    public const int LS_SENSITIVE = 0;
    public const int LS_VERBOSE = 1;
    public const int LS_INFO = 2;
    public const int LS_WARNING = 3;
    public const int LS_ERROR = 4;

    public static void OutputLog(int level, string sFormat, params object[] objects)
    {

        string s = String.Format(sFormat, objects);
        WrapperUtil.OutputLog(level, s);
    }
}
