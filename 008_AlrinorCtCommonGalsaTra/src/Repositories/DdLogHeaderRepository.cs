/*
 * Gives log headers the generic repository's data access over the supplied SQLite connection and
 * adds nothing.
 */
using Alrinor.Ct.Common.GalsaTra.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Repositories
{
    public class DdLogHeaderRepository : Repository<DdLogHeader>
    {
        public DdLogHeaderRepository(SQLiteAsyncConnection db) : base(db)
        {
        }
    }
}
