/*
 * Hosts a PatternDetector on a WinForms design surface and drives its Patterns property editor the
 * way a property grid would, through a scripted PropertyEditHost that clicks and types in the
 * editor's dialog.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using DesignHost;
using Ixvotix.Design.SignalLab;
using Ixvotix.SignalLab;
using Xunit;

namespace Scientific.Tests.SignalLabTests
{
    public class DesignTests
    {
        // A design surface hosts a PatternDetector; TypeDescriptor finds 004's designer and Patterns editor, and patterns
        // added in the editor's dialog land in the component, after the ones it already held.
        [Fact]
        public void PatternsEditorFromTypeDescriptorEditsTheDetectorsPatterns()
        {
            using (DesignSurface surface = new DesignSurface())
            {
                // BeginLoad with a root type has to come first, so that the designer host exists
                // and can create and site the detector.
                surface.BeginLoad(typeof(System.Windows.Forms.Form));
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                PatternDetector detector = (PatternDetector)host.CreateComponent(typeof(PatternDetector));
                Assert.IsType<LocalComponentDesigner>(TypeDescriptor.CreateDesigner(detector, typeof(IDesigner)));

                PropertyDescriptor property = TypeDescriptor.GetProperties(detector)["Patterns"];
                UITypeEditor editor = Assert.IsType<PatternsCollectionEditor>(property.GetEditor(typeof(UITypeEditor)));
                foreach (double sample in new[] { 5.0, 9.0 })
                {
                    // Each pass opens the dialog anew, adds one item, sets Sample and Max and
                    // confirms with OK; Min is never typed, so it stays 0.
                    PropertyEditHost browser = new PropertyEditHost(detector, property, user =>
                    {
                        user.Click("Add");
                        user.Type("Sample", sample);
                        user.Type("Max", 2.0);
                        user.Click("OK");
                    });
                    // EditValue must return the same collection instance, so the added items live
                    // in the detector itself and not in a copy.
                    Assert.Same(detector.Patterns, editor.EditValue(browser, browser, detector.Patterns));
                }
                PatternItem first = detector.Patterns[0], second = detector.Patterns[1];
                Assert.Equal(new[] { 5.0, 0, 2 }, new[] { first.Sample, first.Min, first.Max });
                Assert.Equal(new[] { 9.0, 0, 2 }, new[] { second.Sample, second.Min, second.Max });
                Assert.Equal(1, detector.Patterns.IndexOf(second));
            }
        }
    }
}
