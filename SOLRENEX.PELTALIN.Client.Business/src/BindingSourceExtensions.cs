/*
 * Brackets a bulk load of a BindingSource: call PrepopulateOptimize before filling its list and
 * PostpopulateOptimize after, which undoes each step.
 */
using System.Windows.Forms;

namespace SOLRENEX.PELTALIN.Client.Business
{
    public static class BindingSourceExtensions
    {
        public static void PrepopulateOptimize(this BindingSource bindingSource)
        {
            bindingSource.SuspendBinding();
            bindingSource.RaiseListChangedEvents = false;
            // 1=0 is never true, so every row stays hidden while the list is filled.
            bindingSource.Filter = "1=0";
        }

        public static void PostpopulateOptimize(this BindingSource bindingSource)
        {
            bindingSource.ResumeBinding();
            bindingSource.RaiseListChangedEvents = true;
            bindingSource.Filter = "";
        }
    }
}
