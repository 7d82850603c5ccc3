using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using Validator;
using Xunit;

namespace Tests.Validator;

// Validation, Encryption and the INI reader only: Regime, RegisterWindow and GuiService load
// Windows Forms or WPF, which do not run here (so Tools.WriteLog, whose settings folder comes
// through RegisterWindow, writes no log during the tests). No test holds a valid serial number.
public class KeyCheckTests
{
    [Fact]
    public void KeyCheckRefusesABadChecksumAndAWrongLength()
    {
        // 30 characters whose values add up to 1, not a multiple of 32.
        const string badChecksum = "00000-00000-00000-00000-00000-00001";
        // Five groups whose values add up to 0: only the length refuses it.
        const string fiveGroups = "00000-00000-00000-00000-00000";

        Assert.False(Validation.IsValidSerialNumber(badChecksum));
        Assert.False(Validation.IsValidSerialNumber(fiveGroups));
        Assert.Equal(-1, Validation.IsValidSerialNumberDate(badChecksum));
        Assert.Equal(-1, Validation.IsValidSerialNumberDate(fiveGroups));
    }
}

public class EncryptionTests
{
    [Fact]
    public void DecryptFileGivesBackWhatEncryptFileWroteAndAlteredTextIsRefused()
    {
        const string json = "{\"productName\":\"viewsyncshare\",\"uuid\":\"u\",\"hw_param\":null}";
        string written = Encryption.EncryptFile(json);
        Assert.True(Encryption.VerifyFile(written));
        Assert.Equal(json, Encryption.DecryptFile(written, true));

        byte[] bytes = Convert.FromBase64String(written);
        bytes[20] ^= 1; // one bit of the ciphertext
        string altered = Convert.ToBase64String(bytes);
        Assert.False(Encryption.VerifyFile(altered));
        Assert.Null(Encryption.DecryptFile(altered, true));
        Assert.False(Encryption.VerifyFile(null));
    }

    [Fact]
    public void VerifySignatureRefusesAWrongSignature()
    {
        // A key pair made here; its public half is given as Position.ini gives one, on one line.
        using RSA key = RSA.Create(2048);
        string publicKey = key.ExportSubjectPublicKeyInfoPem().Replace("\n", string.Empty);
        byte[] message = Encoding.UTF8.GetBytes("uuid\ncpu_id\nmb_id\n");
        byte[] signature = key.SignData(message, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        Assert.True(Encryption.VerifySignature(message, signature, publicKey));

        byte[] wrong = (byte[])signature.Clone();
        wrong[0] ^= 1;
        Assert.False(Encryption.VerifySignature(message, wrong, publicKey));
        Assert.False(Encryption.VerifySignature(Encoding.UTF8.GetBytes("uuid\nother_cpu\nmb_id\n"), signature, publicKey));
    }
}

public class IniFileTests
{
    [Fact]
    public void IniReaderGivesTheDefaultForAMissingFileSectionOrKey()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
        File.WriteAllText(path, "; comment\n[Language]\nEnglish=0409\n\n[Title]\nStandbyWindow = Register\n");
        try
        {
            using var ini = new KWorld.GetIniFile(path);
            Assert.Equal("Register", ini.GetStrValue("title", "standbywindow", "x"));
            Assert.Equal("x", ini.GetStrValue("Title", "Missing", "x"));
            Assert.Equal("x", ini.GetStrValue("Missing", "StandbyWindow", "x"));
            var all = new NameValueCollection();
            ini.GetAllValue("Language", ref all);
            Assert.Equal(new[] { "English" }, all.AllKeys);
            Assert.Equal("0409", all["English"]);

            using var missing = new KWorld.GetIniFile(path + ".missing");
            Assert.Equal("x", missing.GetStrValue("Title", "StandbyWindow", "x"));
            var none = new NameValueCollection();
            missing.GetAllValue("Language", ref none);
            Assert.Empty(none);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
