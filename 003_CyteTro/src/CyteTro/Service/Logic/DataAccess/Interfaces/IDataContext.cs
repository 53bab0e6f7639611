/*
 * Disposable context exposing a settable, enumerable collection of searchable dictations.
 */
using System;
using System.Collections.Generic;

namespace CyteTro.Service.Logic.DataAccess.Interfaces
{
  public interface IDataContext : IDisposable
  {
    IEnumerable<ISearchDictation> Dictations { get; set; }
  }
}
