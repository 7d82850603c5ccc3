/*
 * Stores a MAUI Color as one JSON string. Write emits the RGBA hex form with alpha included, and
 * Read parses such a string back with Color.FromRgba.
 */
using Microsoft.Maui.Graphics;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SelbeNix.Converters
{
    public class ColorToJsonConverter : JsonConverter<Color>
    {
        public override Color Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
        {
            return Color.FromRgba(reader.GetString());
        }

        public override void Write(Utf8JsonWriter writer, Color value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToRgbaHex(true));
        }
    }
}
