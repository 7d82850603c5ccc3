/*
 * Stores MirrorMode values in JSON as their enum names instead of numbers and parses those names
 * back.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SelbeNix.Converters;

using NSSModel;

/// <summary>
/// Custom Json converter to save the mirrormode in a human-readable way
/// </summary>

internal class MirrorModeToJsonConverter : JsonConverter<MirrorMode>
{
    public override MirrorMode Read(
           ref Utf8JsonReader reader,
           Type typeToConvert,
           JsonSerializerOptions options)
    {
        // kSM_MirrorMode is the result when the token is not a string or names no MirrorMode
        // member, because the parse error is swallowed.
        var value = MirrorMode.kSM_MirrorMode;
        try
        {
            string str = reader.GetString();
            value = (MirrorMode)Enum.Parse(typeof(MirrorMode), str);
        }
        catch (Exception) { }

        return value;
    }

    public override void Write(
        Utf8JsonWriter writer,
        MirrorMode value,
        JsonSerializerOptions options)
    {
        // An undefined value has no name, so GetName returns null for it.
        string valueToString = Enum.GetName(typeof(MirrorMode), value);
        writer.WriteStringValue(valueToString);
    }
}
