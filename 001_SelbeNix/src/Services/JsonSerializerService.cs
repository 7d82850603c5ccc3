/*
 * Turns objects into JSON in memory streams and back, with one shared options instance so both
 * directions use the same custom converters.
 */
using SelbeNix.Converters;
using System.Text.Json;

namespace SelbeNix.Services;
public class JsonSerializerService : ISerializerService
{
    private readonly JsonSerializerOptions options = new()
    {
        Converters = { new ColorToJsonConverter(), new BelongingsRecordManagedToJsonConverter(), new TxSettingsToJsonConverter(), new MirrorModeToJsonConverter() }
    };

    public async Task<Stream> Serialize<T>(T @object, CancellationToken cancellationToken)
    {
        var stream = new MemoryStream();

        await JsonSerializer.SerializeAsync(stream, @object, options, cancellationToken);
        // Rewinds to the start so the caller can read the JSON just written; the stream is
        // returned open and is not disposed here.
        stream.Position = 0;
        return stream;
    }

    public ValueTask<T?> Deserialize<T>(Stream stream, CancellationToken cancellationToken)
        => JsonSerializer.DeserializeAsync<T>(stream, options, cancellationToken);
}
