/*
 * Gives each test a fresh SQLite file in its own temporary folder, with all of the app's tables
 * created before the test runs and the folder removed afterwards, through xUnit's async lifetime
 * hooks.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Alrinor.Ct.Common.GalsaTra.Models;
using SQLite;
using Xunit;

namespace Common.GalsaTra.Tests
{
    /// <summary>
    /// A real SQLite file in a temp folder with the app's tables, for each test.
    /// </summary>
    public abstract class TempDatabase : IAsyncLifetime
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own folder name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "galsatra-" + Guid.NewGuid().ToString("N"));

        protected SQLiteAsyncConnection Db { get; private set; }

        public async Task InitializeAsync()
        {
            Directory.CreateDirectory(folder);
            Db = new SQLiteAsyncConnection(Path.Combine(folder, "logs.db"));
            await Db.CreateTablesAsync(CreateFlags.None, typeof(DdLogSessionInfo), typeof(DdLogHeader), typeof(DdLogRow),
                typeof(SeriesILogHeader), typeof(SeriesILogRow), typeof(SeriesILogSessionInfo), typeof(DxsDevice), typeof(AppSetting));
        }

        public async Task DisposeAsync()
        {
            // Closes the connection first, since the folder is deleted right after, together with
            // the database file.
            await Db.CloseAsync();
            Directory.Delete(folder, true);
        }
    }
}
