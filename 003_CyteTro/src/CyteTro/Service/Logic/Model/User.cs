/*
 * Plain user model with an id, a role and a friendly name; every member is virtual, so a subclass
 * can override it.
 */
using CyteTro.Service.Web.Common.Types;

namespace CyteTro.Service.Logic.Model
{
    public class User
    {
        public virtual string ID
        {
            get;
            set;
        }

        public virtual UserRole Role
        {
            get;
            set;
        }

        public virtual string FriendlyName { get; set; }
    }
}
