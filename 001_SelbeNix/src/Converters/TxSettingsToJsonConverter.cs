/*
 * Reads and writes TxSettings as a flat JSON object with one property per setting. Read walks
 * tokens from the object's start until its EndObject, matching each property name and filling a
 * fresh TxSettings. Unknown names are skipped, and any error stops the walk and leaves what was
 * read so far. Write emits the same names, and both directions hand MirrorMode to the serializer's
 * options.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SelbeNix.Converters;

using SelbeNix.Models;

internal class TxSettingsToJsonConverter : JsonConverter<TxSettings>
{
    public override TxSettings Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        // Properties missing from the JSON keep whatever the TxSettings constructor sets for an
        // empty argument.
        var settings = new TxSettings("");
        var isValid = true;
        try
        {
            // Stopping at the first EndObject leaves the reader on this object's closing brace,
            // where the serializer expects a converter to finish. Nested objects never reach this
            // loop, because unknown values are skipped whole.
            while (isValid && reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.EndObject:
                        isValid = false;
                        break;
                    case JsonTokenType.StartObject:
                        break;
                    case JsonTokenType.PropertyName:
                        if (reader.ValueTextEquals("MachineName"))
                        {
                            // Each match steps one token to the value. A value of the wrong type
                            // makes the Get call throw, for example a string for Force2k, and that
                            // ends reading through the catch below.
                            reader.Read();
                            settings.MachineName = reader.GetString();
                        }
                        else if (reader.ValueTextEquals("UniqueCode"))
                        {
                            reader.Read();
                            settings.UniqueCode = reader.GetString();
                        }
                        else if (reader.ValueTextEquals("IsMirrorExtdMode"))
                        {
                            reader.Read();
                            settings.IsMirrorExtdMode = reader.GetBoolean();
                        }
                        else if (reader.ValueTextEquals("PrefLanguage"))
                        {
                            reader.Read();
                            settings.PrefLanguage = reader.GetString();
                        }
                        else if (reader.ValueTextEquals("DisplayVideoConGuide"))
                        {
                            reader.Read();
                            settings.DisplayVideoConGuide = reader.GetBoolean();
                        }
                        else if (reader.ValueTextEquals("Force2k"))
                        {
                            reader.Read();
                            settings.Force2k = reader.GetBoolean();
                        }
                        else if (reader.ValueTextEquals("AMS_Url"))
                        {
                            reader.Read();
                            settings.AMS_Url = reader.GetString();
                        }
                        else if (reader.ValueTextEquals("OTA_Url"))
                        {
                            reader.Read();
                            settings.OTA_Url = reader.GetString();
                        }
                        else if (reader.ValueTextEquals("AutoCheckForUpdate"))
                        {
                            reader.Read();
                            settings.AutoCheckForUpdate = reader.GetBoolean();
                        }
                        else if (reader.ValueTextEquals("VSpkVolBooster"))
                        {
                            reader.Read();
                            settings.VSpkVolBooster = reader.GetDouble();
                        }
                        else if (reader.ValueTextEquals("MirrorMode"))
                        {
                            reader.Read();
                            // Reads through the options, so a MirrorMode converter registered
                            // there decides the format; without one, numeric enum values are
                            // expected.
                            settings.MirrorMode = JsonSerializer.Deserialize<NSSModel.MirrorMode>(ref reader, options);
                        }
                        else
                        {
                            // Skip from a property name skips its whole value, including nested
                            // objects or arrays, so the next Read lands on the following property
                            // or on the end.
                            reader.Skip();
                        }
                        break;
                }
            }
        }
        catch (Exception) { }

        return settings;
    }

    public override void Write(
        Utf8JsonWriter writer,
        TxSettings value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();

        writer.WriteString("MachineName", value.MachineName);
        writer.WriteString("UniqueCode", value.UniqueCode);
        // Serializing through the same options keeps this in step with how Read deserializes
        // MirrorMode.
        writer.WritePropertyName("MirrorMode");
        JsonSerializer.Serialize(writer, value.MirrorMode, options);
        writer.WriteBoolean("IsMirrorExtdMode", value.IsMirrorExtdMode);
        writer.WriteString("PrefLanguage", value.PrefLanguage);
        writer.WriteBoolean("DisplayVideoConGuide", value.DisplayVideoConGuide);
        writer.WriteBoolean("Force2k", value.Force2k);
        writer.WriteString("AMS_Url", value.AMS_Url);
        writer.WriteString("OTA_Url", value.OTA_Url);
        writer.WriteBoolean("AutoCheckForUpdate", value.AutoCheckForUpdate);
        writer.WriteNumber("VSpkVolBooster", value.VSpkVolBooster);

        writer.WriteEndObject();
    }
}
