using System;
using System.Reflection;
using Xunit;
using Xunit.Sdk;

// The screens under test share one Windows Forms driver and the user's settings folder, so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: MarcEdit.Tests.FinalizersBetweenTests]

namespace MarcEdit.Tests
{
    /// <summary>
    /// Under Mono, libgdiplus deletes a finalized Font's native family on the finalizer thread;
    /// when that runs while a screen draws its text, the native heap is now and then
    /// corrupted and the test host dies ("double free or corruption" in GdipDeleteFontFamily).
    /// The screens a test leaves behind are therefore finalized after it, before the next starts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class FinalizersBetweenTestsAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo methodUnderTest)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
