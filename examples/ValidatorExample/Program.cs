using System;
using Validator;

namespace ValidatorExample
{
    /// <summary>
    /// Checks the licence the way a program that uses Validator does at start-up: Examinate shows the
    /// register window when the machine has no activation (activate a key, or go on with the trial),
    /// then the result and its message are printed.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            string appParameters;
            string appMessage;
            VerifyResult result = Examination.Examinate(out appParameters, out appMessage);

            Console.WriteLine("result:  " + result + " (" + (int)result + ")");
            Console.WriteLine("message: " + appMessage);
            Console.WriteLine("app_param: " + appParameters);
            return result == VerifyResult.NoError || result == VerifyResult.TrialNoError ? 0 : 1;
        }
    }
}
