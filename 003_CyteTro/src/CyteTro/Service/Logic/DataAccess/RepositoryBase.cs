/*
 * Base for repositories holding one data context, set once by a constructor and exposed read-only
 * through Context.
 */
using System;
using CyteTro.Service.Logic.DataAccess.Interfaces;

namespace CyteTro.Service.Logic.DataAccess
{
    public abstract class RepositoryBase
    {
        protected readonly IDataContext _context;

        /// <summary>
        /// Leaves _context null, so Context returns null.
        /// </summary>
        protected RepositoryBase()
        {
        }

        protected RepositoryBase(IDataContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Runs the action at once on the context passed in, not on _context.
        /// </summary>
        protected void DoActionWithoutLazyLoading(Action<IDataContext> action, IDataContext ctx)
        {
            action(ctx);
        }

        public IDataContext Context { get { return _context; } }
    }
}
