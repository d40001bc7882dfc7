// Stand-in for the purchase-verification SDK's helpers (ADJPUtils, ADJPVerificationState) and the
// SimpleJSON parser bundled with it (JSON, JSONNode), which here hands on to Newtonsoft.Json.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.adjust.sdk.purchase
{
    public enum ADJPVerificationState
    {
        ADJPVerificationStatePassed,
        ADJPVerificationStateFailed,
        ADJPVerificationStateUnknown,
        ADJPVerificationStateNotVerified,
    }

    public class JSONNode
    {
        internal readonly JToken token;

        internal JSONNode(JToken token)
        {
            this.token = token;
        }

        public JSONNode this[string key]
        {
            get
            {
                JToken child = token is JObject obj ? obj[key] : null;
                return child == null ? null : new JSONNode(child);
            }
        }

        public string Value
        {
            get { return token is JValue v ? Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture) : token.ToString(); }
        }
    }

    public static class JSON
    {
        /// <summary>Null where the text does not parse.</summary>
        public static JSONNode Parse(string text)
        {
            try
            {
                return new JSONNode(JToken.Parse(text));
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }

    public class ADJPUtils
    {
        public static string KeyMessage = "message";
        public static string KeyStatusCode = "status_code";
        public static string KeyVerificationState = "verification_state";

        /// <summary>The value under key as text, null where it is missing.</summary>
        public static string GetJsonString(JSONNode node, string key)
        {
            JSONNode child = node[key];
            return child == null ? null : child.Value;
        }

        /// <summary>The state named by the text, null for text it does not know.</summary>
        public static ADJPVerificationState? StringToVerificationState(string state)
        {
            if (state == null || !Enum.IsDefined(typeof(ADJPVerificationState), state))
            {
                return null;
            }
            return (ADJPVerificationState)Enum.Parse(typeof(ADJPVerificationState), state);
        }
    }
}
