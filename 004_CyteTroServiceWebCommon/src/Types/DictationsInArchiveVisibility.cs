/*
 * Numbered from 1, so the default 0 names no member.
 */
namespace CyteTro.Service.Web.Common.Types
{
    public enum DictationsInArchiveVisibility
    {
        ForEverybody = 1,
        ForAuthorsAndTranscriptionists = 2,
    }
}
