/*
 * Converts BelongingsRecordManaged to and from a flat JSON object holding m_Name, m_Address and
 * m_Port. Write emits those three properties, and Read looks them up by name, so their order in
 * the input does not matter and unknown properties are skipped.
 */
using IxroVo;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SelbeNix.Converters
{
    class BelongingsRecordManagedToJsonConverter : JsonConverter<BelongingsRecordManaged>
    {
        public override BelongingsRecordManaged Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            BelongingsRecordManaged brm = new BelongingsRecordManaged();
            bool bRet = true;
            try
            { 
                // The loop stops at the first EndObject. Each recognised property name is followed
                // by one Read that moves onto its value.
                while (bRet && reader.Read())
                {
                    switch (reader.TokenType)
                    {
                        // Deserialize one element
                        case JsonTokenType.EndObject:
                            bRet = false;
                            break;
                        case JsonTokenType.PropertyName:
                            {
                                if( reader.ValueTextEquals( "m_Name"))
                                {
                                    // Moves from the property name to its value token. For a JSON
                                    // null, GetString returns null.
                                    reader.Read();
                                    brm.m_Name = reader.GetString();
                                }
                                else if( reader.ValueTextEquals( "m_Address"))
                                {
                                    reader.Read();
                                    brm.m_Address = reader.GetString();
                                }
                                else if( reader.ValueTextEquals( "m_Port"))
                                {
                                    reader.Read();
                                    // GetInt32 throws unless the value is a JSON number that fits
                                    // in an Int32, so a quoted "80" fails.
                                    brm.m_Port = reader.GetInt32();
                                }
                                else
                                {
                                    // On a property name, Skip passes over that property's whole
                                    // value, including nested objects or arrays, so their
                                    // EndObject tokens cannot end the loop.
                                    reader.Skip();
                                }
                                break;
                            }
                        case JsonTokenType.StartObject:
                            break;
                    }
                }
            }
            catch( Exception)
			{

			}

            // Reader exceptions are caught above, so the record comes back with only the fields
            // read before the failure.
            return brm;
        }

        public override void Write(Utf8JsonWriter writer, BelongingsRecordManaged value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            writer.WriteString( "m_Name", value.m_Name);
            writer.WriteString("m_Address", value.m_Address);
            writer.WriteNumber( "m_Port", value.m_Port);
            writer.WriteEndObject();
        }
    }
}
