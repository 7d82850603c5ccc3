/*
 * Rotates an Image inside the expander's header whenever the expander opens or closes. On each
 * ExpandedChanged, the handler walks the header's visual descendants and asks
 * findIndicatorImgInHeader for an Image child of each. It animates the first one it finds, turning
 * it to -90 degrees on expand and back to 0 on collapse.
 */
namespace SelbeNix.Controls;

using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui;
using System.Threading.Tasks;

public class ExpanderWithArrow : Expander
{

    /// <summary>
    /// Returns the first direct visual child of e that is an Image, or null if there is none.
    /// </summary>
    private static VisualElement? findIndicatorImgInHeader(IVisualTreeElement e)
    {
        foreach (var child in e.GetVisualChildren())
        {
            if (child as Image != null)
            {
                return child as Image;
            }
            else
            {
                var res = findIndicatorImgInHeader(child);
            }
        }

        return null;
    }

    public ExpanderWithArrow()
    {
        this.ExpandedChanged += async (s, e) =>
        {
            var isExpanded = e.IsExpanded;
            if (this.Header == null)
            {
                return;
            }

            // Only the first Image found is animated; the break below ends the search.
            foreach (var headerChild in ((View)Header).GetVisualTreeDescendants())
            {
                var indicator = findIndicatorImgInHeader(headerChild);
                if (indicator != null)
                {
                    double startAngle = 0, finalAngle = -90;
                    if (!isExpanded)
                    {
                        startAngle = -90;
                        finalAngle = 0;
                    }

                    Animation animWhole = new Animation();
                    animWhole.Add(0, 1,
                    new Animation(
                    (x) => indicator.Rotation = x,
                    startAngle, finalAngle, Easing.SinOut));

                    await Task.Delay(50);

                    // Runs for 180 ms at a 16 ms frame rate; the repeat callback returns false, so
                    // the animation plays once.
                    animWhole.Commit(indicator, "ComplexAnimation", 16, 180,
                    null,
                    (v, c) => { },
                    () => { return false; });

                    break;
                }
            }


        };
    }
}
