/*
 * Stand-in for Autoupdater.NET's AutoUpdater (the package is WinForms/WPF only and not served
 * here). Start(url) fetches the update XML (<item><version/><url/></item>) and compares its
 * version with InstalledVersion. When it is newer, the owner window's page asks the user; on
 * "Update" the file at <url> is downloaded into InstallationPath (a .zip is extracted there),
 * ExecutablePath is started from there and the owner window is closed so the update can run.
 * "Remind me later" keeps Start quiet for two days, until CancelRemindmeLater. With ReportErrors
 * set, a failed check or "no update" is told to the user as well.
 */
using System.Diagnostics;
using System.IO.Compression;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        const string UpdateButton = "Update", SkipButton = "Skip", RemindLaterButton = "Remind me later";
        static readonly HttpClient http = new();
        static Window? owner;
        static DateTime remindLaterAt = DateTime.MinValue;
        static Version? skippedVersion;

        public static string InstallationPath { get; set; } = Path.GetTempPath();
        public static string ExecutablePath { get; set; } = "";
        public static bool ReportErrors { get; set; }
        public static Version? InstalledVersion { get; set; }
        public static bool ShowSkipButton { get; set; } = true;
        public static bool ShowRemindLaterButton { get; set; } = true;

        /// <summary> The window whose page shows the update dialogs, and that is closed to update. </summary>
        public static void SetOwner(Window window) => owner = window;

        public static void CancelRemindmeLater() => remindLaterAt = DateTime.MinValue;

        /// <summary> Checks <paramref name="appCast"/> for an update in the background. </summary>
        public static void Start(string appCast) => _ = CheckAsync(appCast);

        static async Task CheckAsync(string appCast)
        {
            if (DateTime.Now < remindLaterAt)
                return;
            try
            {
                XElement item = XDocument.Parse(await http.GetStringAsync(appCast)).Descendants("item").First();
                var version = new Version(((string?)item.Element("version") ?? "").Trim());
                string url = ((string?)item.Element("url") ?? "").Trim();
                Version installed = InstalledVersion ?? System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0);
                if (version <= installed || version == skippedVersion)
                {
                    if (ReportErrors)
                        await Alert("No update available", $"You are using the latest version ({installed}).");
                    return;
                }
                var buttons = new List<string> { UpdateButton };
                if (ShowSkipButton) buttons.Add(SkipButton);
                if (ShowRemindLaterButton) buttons.Add(RemindLaterButton);
                string? answer = await Ask($"Version {version} is available (installed: {installed}).", buttons.ToArray());
                if (answer == SkipButton)
                    skippedVersion = version;
                else if (answer == RemindLaterButton)
                    remindLaterAt = DateTime.Now.AddDays(2);
                else if (answer == UpdateButton)
                    await DownloadAndRunAsync(url);
            }
            catch (Exception ex)
            {
                if (ReportErrors)
                    await Alert("Update check failed", ex.Message);
            }
        }

        static async Task DownloadAndRunAsync(string url)
        {
            Directory.CreateDirectory(InstallationPath);
            string file = Path.Combine(InstallationPath, Path.GetFileName(new Uri(url).LocalPath));
            await File.WriteAllBytesAsync(file, await http.GetByteArrayAsync(url));
            if (Path.GetExtension(file).Equals(".zip", StringComparison.OrdinalIgnoreCase))
                ZipFile.ExtractToDirectory(file, InstallationPath, overwriteFiles: true);
            string executable = Path.Combine(InstallationPath, ExecutablePath.Replace('\\', Path.DirectorySeparatorChar));
            Process.Start(new ProcessStartInfo(executable) { UseShellExecute = true, WorkingDirectory = Path.GetDirectoryName(executable) });
            if (owner is Window window)
                await window.Dispatcher.DispatchAsync(() => Application.Current?.CloseWindow(window));
        }

        static Task<string?> Ask(string message, string[] buttons) =>
            owner?.Page is Page page
                ? page.Dispatcher.DispatchAsync(() => page.DisplayActionSheetAsync(message, "Close", null, buttons))
                : Task.FromResult<string?>(null);

        static Task Alert(string title, string message) =>
            owner?.Page is Page page
                ? page.Dispatcher.DispatchAsync(() => page.DisplayAlertAsync(title, message, "OK"))
                : Task.CompletedTask;
    }
}
