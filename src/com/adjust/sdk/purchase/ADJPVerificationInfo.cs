/*
 * Adjust purchase-verification result parsed from a JSON string, plus an extension that turns a
 * verification state into text.
 */
using UnityEngine;

namespace com.adjust.sdk.purchase
{
    public class ADJPVerificationInfo
    {
        public ADJPVerificationInfo() { }

        /// <summary>
        /// If the JSON fails to parse, all properties keep their defaults: StatusCode 0, Message
        /// null and VerificationState null.
        /// </summary>
        public ADJPVerificationInfo(string jsonString)
        {
            var jsonNode = JSON.Parse(jsonString);

            if (jsonNode == null)
            {
                return;
            }

            Message = ADJPUtils.GetJsonString(jsonNode, ADJPUtils.KeyMessage);

            string jsonStringStatusCode = ADJPUtils.GetJsonString(jsonNode, ADJPUtils.KeyStatusCode);
            string jsonStringVerificationState = ADJPUtils.GetJsonString(jsonNode, ADJPUtils.KeyVerificationState);

            // The status code arrives as a string and is parsed into an int.
            StatusCode = int.Parse(jsonStringStatusCode);
            VerificationState = ADJPUtils.StringToVerificationState(jsonStringVerificationState);
        }

        public int StatusCode { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Nullable, so an object that was never filled can be told apart from one with a known
        /// state.
        /// </summary>
        public ADJPVerificationState? VerificationState { get; set; }
    }

    public static class ADJPVerificationStateExtension
    {
        /// <summary>
        /// Returns the enum member's own name for the four known states, and "INVALID" for any
        /// other value, such as an undefined cast number.
        /// </summary>
        public static string VerificationStateToString(this ADJPVerificationState verificationState)
        {
            switch (verificationState)
            {
                case ADJPVerificationState.ADJPVerificationStatePassed:
                    return "ADJPVerificationStatePassed";

                case ADJPVerificationState.ADJPVerificationStateFailed:
                    return "ADJPVerificationStateFailed";

                case ADJPVerificationState.ADJPVerificationStateUnknown:
                    return "ADJPVerificationStateUnknown";

                case ADJPVerificationState.ADJPVerificationStateNotVerified:
                    return "ADJPVerificationStateNotVerified";

                default:
                    return "INVALID";
            }
        }
    }
}
