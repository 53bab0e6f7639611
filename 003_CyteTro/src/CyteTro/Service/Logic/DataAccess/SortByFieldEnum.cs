/*
 * Fields a dictation list can be sorted by, as passed to ApplySorting; Unsorted, value 0, is the
 * enum's default.
 */
namespace CyteTro.Service.Logic.DataAccess
{
  public enum SortByFieldEnum
  {
    Unsorted = 0,
    Priority = 1,
    Pending = 2,
    InProgress = 3,
    Finished = 4,
    Name = 5,
    Author = 6,
    WorkType = 7,
    Created = 8,
    SoundLength = 9,
    FilePath = 10,
    Title = 11,
    Category = 12,
    Comment = 13,
    Custom1 = 14,
    Custom2 = 15,
    Custom3 = 16,
    Custom4 = 17,
    Custom5 = 18
  }
}
