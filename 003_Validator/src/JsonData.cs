/*
 * Defines two JSON data shapes. Response models a server reply with a numeric result and text
 * fields. Config is the record ConfigSetting serializes, encrypts into Config.dat and reads back.
 * Property names, including vresion, are the JSON keys.
 */
namespace Validator
{
    class JsonData
    {
        public class Response
        {
            public int result { get; set; }
            public string info { get; set; }
            public string app_param { get; set; }
            public string hw_param { get; set; }
            public string available_time { get; set; }
        }

        public class Config
        {
            public string productName { get; set; }
            public string vresion { get; set; }
            public string key { get; set; }
            public string uuid { get; set; }
            public string hw_param { get; set; }
            public string available_time { get; set; }
        }
    }
}
