using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Repositories
{
    /// <summary>
    /// Base of the repositories of one table.
    /// </summary>
    public abstract class Repository<T> where T : new()
    {
        protected readonly SQLiteAsyncConnection db;

        protected Repository(SQLiteAsyncConnection db)
        {
            this.db = db;
        }
    }
}
