/*
 * Gives log sessions the generic repository's data access over the supplied SQLite connection and
 * adds nothing.
 */
using Alrinor.Ct.Common.GalsaTra.Models;
using SQLite;

namespace Alrinor.Ct.Common.GalsaTra.Repositories
{
    public class DdLogSessionInfoRepository : Repository<DdLogSessionInfo>
    {
        public DdLogSessionInfoRepository(SQLiteAsyncConnection db) : base(db)
        {
        }
    }
}
