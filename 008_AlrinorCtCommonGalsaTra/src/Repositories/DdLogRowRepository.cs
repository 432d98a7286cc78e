/*
 * Gives log rows the generic repository's data access and adds nothing of its own.
 */
using Alrinor.Ct.Common.GalsaTra.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Repositories
{
    public class DdLogRowRepository : Repository<DdLogRow> {
        public DdLogRowRepository(SQLiteAsyncConnection db) : base(db)
        {
        }
    }
}
