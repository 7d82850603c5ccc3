/*
 * Flips its on state on every release, scales up while the pointer hovers, and shows one of four
 * images from SourcePaths by on/off and hover/rest, or alert.png while fewer than four paths
 * exist. The pointer handlers and OnReleased set _isPointerOver and Scale, then call UpdateSource,
 * which reads IsOn and _isPointerOver to pick the image.
 */
using Maui.BindableProperty.Generator.Core;
using System.Collections.Generic;

namespace SelbeNix.Controls
{
    public partial class ToggleImageButton : ImageButton
    {
        [AutoBindable(DefaultBindingMode = nameof(BindingMode.TwoWay))]
        private readonly bool _isOn;
        private bool _isPointerOver;

        /// <summary>
        /// Expected order by index: 0 on at rest, 1 on hovered, 2 off at rest, 3 off hovered.
        /// </summary>
        [AutoBindable(DefaultBindingMode = nameof(BindingMode.TwoWay), CustomSetter = nameof(UpdateSource))]
        private readonly List<string> _sourcePaths;

        /// <summary>
        /// Copy of HoverScale for the pointer handlers; it starts at 1 and only HoverScale's change
        /// callback updates it, so hovering leaves the size unchanged until HoverScale gets a new
        /// value.
        /// </summary>
        private double _HoverScale = 1;

        public ToggleImageButton()
        {
            SourcePaths = new List<string>();

            IsOn = false;
            _isPointerOver = false;

            this.Released += OnReleased;

            var pointerGesture = new PointerGestureRecognizer();

            pointerGesture.PointerEntered += (s, e) =>
            {
                var _this = (ToggleImageButton)s;
                _this._isPointerOver = true;
                // Reads _HoverScale when the event fires, so a later HoverScale change applies on
                // the next hover.
                _this.Scale = _HoverScale;
                UpdateSource();
            };

            pointerGesture.PointerExited += (s, e) =>
            {
                var _this = (ToggleImageButton)s;
                _this._isPointerOver = false;
                _this.Scale = 1;
                UpdateSource();
            };

            GestureRecognizers.Add(pointerGesture);
        }

        public double HoverScale
        {
            get => (double)GetValue(HoverScaleProperty);
            set => SetValue(HoverScaleProperty, value);
        }

        private void UpdateHoverScale()
        {
            _HoverScale = HoverScale;
        }

        private void OnReleased(object s, EventArgs e)
        {
            // IsOn flips before UpdateSource so the image matches the new state; the pointer still
            // counts as over the button, but the scale returns to 1.
            IsOn = !IsOn;
            var _this = (ToggleImageButton)s;
            _this._isPointerOver = true;
            _this.Scale = 1;
            UpdateSource();
        }

        public void UpdateSource()
        {
            string path = "";
            if (SourcePaths.Count < 4)
            {
                Source = "alert.png";
                return;
            }

            // Example: with paths {"a","b","c","d"}, on and hovered gives "b", off at rest gives
            // "c".
            if (IsOn)
            {
                if (!_isPointerOver)
                {
                    path = SourcePaths[0];
                }
                else
                {
                    path = SourcePaths[1];
                }
            }
            else
            {
                if (!_isPointerOver)
                {
                    path = SourcePaths[2];
                }
                else
                {
                    path = SourcePaths[3];
                }
            }

            // Assigns only when the current source's text lacks the path, so the same image is not
            // set again.
            if (!Source.ToString().Contains(path)) { Source = path; }
        }

        protected override void OnBindingContextChanged()
        {
            UpdateSource();
            base.OnBindingContextChanged();
        }

        public static readonly BindableProperty HoverScaleProperty =
        BindableProperty.Create(nameof(HoverScale),
                typeof(double),
                typeof(ToggleImageButton),
                24.0,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindableObject, oldValue, newValue) =>
                {
                    if (newValue is not null)
                    {
                        if (bindableObject is ToggleImageButton tib)
                            tib.UpdateHoverScale();
                    }
                });
    }
}
