namespace Validator
{
    public class Examination
    {
        /// <summary>
        /// Check if product is verfied.
        /// </summary>
        /// <param name="appParameters"> Return Product Key or Trial RegisterDate.</param>
        /// <param name="appMsg"> Return request message.</param>
        /// <returns>Return verification message.</returns>
        public static VerifyResult Examinate(out string appParameters, out string appMsg)
        {
            Regime.ReadConfig();
            appParameters = string.Empty;
            appMsg = string.Empty;
            VerifyResult result = VerifyResult.None;
            RegisterWindow window = new RegisterWindow();
            result = window.RegisterValidation(out appParameters);
                
            appMsg = Verification.VerifyResultString(result, appMsg);

            return result;                
        }

        /// <summary>
        /// unreg Product
        /// </summary>
        /// <returns>Verification message.</returns>
        public static unregResultParam UnregProduct()
        {
            Regime.ReadConfig();
            return Verification.UnregProduct();

        }

    }
}
