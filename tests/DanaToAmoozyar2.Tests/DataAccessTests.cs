using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Security.Cryptography;
using CipherHelpers;
using DanaToAmoozyar2DAL;
using DanaToAmoozyar2DAL.Encryption;
using Xunit;
using AppAlgorithm = DanaToAmoozyar2.Encryption.EncryptionAlgorithm;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DanaToAmoozyar2.Tests
{
    /// <summary>
    /// These tests set static state on GeneralDAL, PreJobs and Global, so the assembly runs tests
    /// one at a time.
    /// </summary>
    public class DataAccessTests
    {
        [Theory]
        [InlineData(EncryptionAlgorithm.DES)]
        [InlineData(EncryptionAlgorithm.TripleDes)]
        public void SavedTextIsReadBackWithItsPassPhraseAndVector(EncryptionAlgorithm algorithm)
        {
            string saved = "رمز عبور 123";
            // The text is replaced in place by its ciphertext. The returned vector must be kept,
            // because decryption needs it along with the pass phrase.
            string iv = StringEncryption.Encrypt(ref saved, "عبارت عبور", algorithm);
            Assert.NotEqual("رمز عبور 123", saved);
            Assert.Equal("رمز عبور 123", StringEncryption.Decrypt(saved, "عبارت عبور", iv, algorithm));

            string helperSaved = "123456";
            // The cast relies on both algorithm enums giving DES and TripleDes the same numeric
            // values.
            string helperIv = CipherHelper.EncryptInPlaceWithIV(ref helperSaved, "pass", (AppAlgorithm)algorithm);
            Assert.Equal("123456", CipherHelper.DecryptWithIV(helperSaved, "pass", helperIv, (AppAlgorithm)algorithm));
        }

        [Fact]
        public void SavedTextIsNotReadBackWithAnotherPassPhraseOrFromBrokenText()
        {
            // The keyed and the default helpers encrypt with Rijndael (AES).
            string saved = "123456";
            string iv = CipherHelper.EncryptInPlaceWithKey(ref saved, "first");
            Assert.Equal("123456", CipherHelper.DecryptWithIV(saved, "first", iv, AppAlgorithm.Rijndael));
            string savedByDefault = "123456";
            string defaultIv = CipherHelper.EncryptInPlaceDefault(ref savedByDefault);
            Assert.Equal("123456", CipherHelper.DecryptWithIV(savedByDefault, "", defaultIv, AppAlgorithm.Rijndael));

            string read;
            // A wrong pass phrase may fail on padding or may yield other text. Either outcome
            // passes as long as the original is not returned.
            try { read = CipherHelper.DecryptWithIV(saved, "second", iv, AppAlgorithm.Rijndael); }
            catch (CryptographicException) { read = null; }
            Assert.NotEqual("123456", read);
            // Text that is not Base64 fails with FormatException before any decryption is tried.
            Assert.Throws<FormatException>(() => CipherHelper.DecryptWithIV("not base64!", "first", iv, AppAlgorithm.Rijndael));
        }

        private static string Connection(string field)
        {
            // Reads a private static field by name, so renaming the connection-string fields
            // breaks these tests.
            return (string)typeof(GeneralDAL).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void ConnectionIsBuiltForTheServerUserPasswordAndSchoolThatPreJobsHolds()
        {
            // School code 11240 makes the work catalog Dana_11240.
            PajooheshConvert.Global.SetSchool(4, true, new[] { 11240 });
            PreJobs.ServerName = @"SCHOOLPC\SQL2008";
            PreJobs.Username = "admin";
            PreJobs.Password = "p@ss";
            GeneralDAL.UpdateConnection();

            var work = new SqlConnectionStringBuilder(Connection("m_strConnectionString"));
            Assert.Equal(@"SCHOOLPC\SQL2008", work.DataSource);
            Assert.Equal("Dana_11240", work.InitialCatalog);
            Assert.Equal("admin", work.UserID);
            Assert.Equal("p@ss", work.Password);
            var master = new SqlConnectionStringBuilder(Connection("m_strMasterCtr"));
            Assert.Equal(@"SCHOOLPC\SQL2008", master.DataSource);
            // The master connection has no initial catalog, so it opens on the login's default
            // database.
            Assert.Equal("", master.InitialCatalog);
            Assert.Equal("admin", master.UserID);
            Assert.Equal("p@ss", master.Password);
        }

        [Fact]
        public void CommandsThatFailAtTheServerLeaveTheDataLayerAsItWas()
        {
            PajooheshConvert.Global.SetSchool(4, true, new[] { 11240 });
            // Nothing listens on loopback port 1, so every command fails at connect time.
            PreJobs.ServerName = "127.0.0.1,1";
            GeneralDAL.IsFirstTime = false;
            GeneralDAL.UpdateConnection();

            // A drop that fails goes back to the work database.
            Assert.False(PreJobs.DropDana());
            Assert.False(GeneralDAL.UseMasterDB);

            // A null text parameter reaches the server.
            var command = new SqlCommand("select @Name");
            command.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 50).Value = DBNull.Value;
            Assert.ThrowsAny<SqlException>(() => GeneralDAL.ExecuteCommand(command, ExecutionType.NonQuery));
            // The failed command leaves the DBNull parameter value as it was.
            Assert.Equal(DBNull.Value, command.Parameters[0].Value);

            // A log folder that cannot be made leaves the error unlogged, with no new error.
            FieldInfo logPath = typeof(GeneralDAL).GetField("m_strErrorLogPath", BindingFlags.NonPublic | BindingFlags.Static);
            object path = logPath.GetValue(null);
            // /proc/version is a file, so no folder can be made under it. LogErr must then return
            // without throwing, and the path is restored for later tests.
            logPath.SetValue(null, "/proc/version/DALErrors");
            try
            {
                typeof(GeneralDAL).GetMethod("LogErr", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, command });
            }
            finally
            {
                logPath.SetValue(null, path);
            }
        }
    }
}
