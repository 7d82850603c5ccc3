/*
 * Holds six on/off feature flags as a JSON data shape. Newtonsoft.Json uses the property names as
 * the JSON keys.
 */
namespace Validator
{
    public class JsonAppParam
    {
        public class AppParameters
        {
            public bool airplay { get; set; }
            public bool documentShare { get; set; }
            public bool conferenceMode { get; set; }
            public bool airView { get; set; }
            public bool fourSplit { get; set; }
            public bool annotator { get; set; }
        }
    }
}
