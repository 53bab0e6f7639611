/*
 * Holds dictation search records in a settable Dictations sequence and supports disposal, which
 * only records that it happened.
 */
using CyteTro.Service.Logic.DataAccess.Interfaces;
using System;
using System.Collections.Generic;

namespace CyteTro.Service.Logic.DataAccess
{
    public sealed class DataContext : IDataContext, IDisposable
    {
        public IEnumerable<ISearchDictation> Dictations { get; set; }

        private bool disposedValue = false;

        public DataContext()
        {
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing further; no resources are released
            // either way.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
