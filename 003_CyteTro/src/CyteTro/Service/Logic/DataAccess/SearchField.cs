/*
 * String constants naming searchable dictation fields, each value identical to its constant name.
 * The set differs from SortByFieldEnum: Keyword, DPMBarcode, FileName and Department appear only
 * here.
 */
namespace CyteTro.Service.Logic.DataAccess
{
  public static class SearchField
  {
    public const string Author = "Author";
    public const string Title = "Title";
    public const string FileName = "FileName";
    public const string FilePath = "FilePath";
    public const string WorkType = "WorkType";
    public const string Category = "Category";
    public const string Comment = "Comment";
    public const string Keyword = "Keyword";
    public const string DPMBarcode = "DPMBarcode";
    public const string Created = "Created";
    public const string Custom1 = "Custom1";
    public const string Custom2 = "Custom2";
    public const string Custom3 = "Custom3";
    public const string Custom4 = "Custom4";
    public const string Custom5 = "Custom5";
    public const string Department = "Department";
  }
}
