/*
 * Returns a successful dictation change as JSON, optionally with the updated dictation row.
 */
using System.Web.Mvc;

namespace CyteTro.WebAccess.Web.ScriptViewModels
{
    public class ModifyDictationResult : DictationOperationResultBase
    {
        public Dictation Dictation;

        /// <summary>
        /// Hides the base Success. The JsonResult keeps the default DenyGet behavior, so it answers
        /// only non-GET requests.
        /// </summary>
        public static new JsonResult Success(Dictation dictation = null)
        {
            return new JsonResult
            {
                Data = new ModifyDictationResult
                {
                    IsOperationSuccessful = true,
                    Dictation = dictation,
                }
            };
        }
    }
}
