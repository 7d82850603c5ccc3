/*
 * Stand-in for CommunityToolkit.Maui's IFileSaver / FileSaver (the package is not served here).
 * The package asks the user for a folder through the platform's save dialog; this host has none,
 * so the file is written to the user's documents folder. The result carries the path or the error.
 */
namespace CommunityToolkit.Maui.Storage
{
    public interface IFileSaver
    {
        Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default);
    }

    public sealed class FileSaver : IFileSaver
    {
        public static IFileSaver Default { get; } = new FileSaver();

        public async Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default)
        {
            try
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                string path = Path.Combine(folder.Length > 0 ? folder : Directory.GetCurrentDirectory(), fileName);
                await using FileStream file = File.Create(path);
                await stream.CopyToAsync(file, cancellationToken);
                return new FileSaverResult(path, null);
            }
            catch (Exception ex)
            {
                return new FileSaverResult(null, ex);
            }
        }
    }

    public record FileSaverResult(string? FilePath, Exception? Exception)
    {
        public bool IsSuccessful => Exception is null;
    }
}
