/*
 * GetContext builds a new DataContext on each call; it is virtual, so a subclass can return
 * another IDataContext.
 */
using CyteTro.Service.Logic.DataAccess.Interfaces;

namespace CyteTro.Service.Logic.DataAccess
{
    public class DataProvider
    {
        public virtual IDataContext GetContext()
        {
            return new DataContext();
        }
    }
}
