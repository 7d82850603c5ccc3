namespace SelbeNix.Services;

/// <summary>
/// Turns objects into a stream and back; callers may leave out the cancellation token.
/// </summary>
public interface ISerializerService
{
    Task<Stream> Serialize<T>(T @object, CancellationToken cancellationToken = default);

    ValueTask<T?> Deserialize<T>(Stream stream, CancellationToken cancellationToken = default);
}
