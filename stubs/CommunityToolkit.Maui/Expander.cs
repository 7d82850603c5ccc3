/*
 * Stand-in for CommunityToolkit.Maui's Expander (the package is not served here): a Header that,
 * tapped, shows or hides the Content below it; each change of IsExpanded raises ExpandedChanged.
 */
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Core
{
    public class ExpandedChangedEventArgs(bool isExpanded) : EventArgs
    {
        public bool IsExpanded { get; } = isExpanded;
    }
}

namespace CommunityToolkit.Maui.Views
{
    /// <summary>
    /// The toolkit's Expander is a ContentView with a Direction property and a Command run on tap.
    /// This stub is a VerticalStackLayout that always puts Content below Header and runs no
    /// command.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class Expander : VerticalStackLayout
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(IView), typeof(Expander),
                propertyChanged: (b, o, n) => ((Expander)b).Replace(o as IView, n as IView, 0));

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(IView), typeof(Expander),
                propertyChanged: (b, o, n) => ((Expander)b).Replace(o as IView, n as IView, 1));

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((Expander)b).OnIsExpandedChanged((bool)n));

        readonly TapGestureRecognizer headerTap = new();

        public Expander()
        {
            headerTap.Tapped += (s, e) => IsExpanded = !IsExpanded;
        }

        public event EventHandler<ExpandedChangedEventArgs>? ExpandedChanged;

        public IView? Header
        {
            get => (IView?)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public IView? Content
        {
            get => (IView?)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        void Replace(IView? oldView, IView? newView, int place)
        {
            if (oldView is not null)
                Remove(oldView);
            if (place == 0)
            {
                (oldView as View)?.GestureRecognizers.Remove(headerTap);
                (newView as View)?.GestureRecognizers.Add(headerTap);
            }
            if (newView is View view)
            {
                if (place == 1)
                    view.IsVisible = IsExpanded;
                Insert(place == 0 || Header is null ? 0 : 1, view);
            }
        }

        void OnIsExpandedChanged(bool isExpanded)
        {
            if (Content is View content)
                content.IsVisible = isExpanded;
            ExpandedChanged?.Invoke(this, new ExpandedChangedEventArgs(isExpanded));
        }
    }
}
