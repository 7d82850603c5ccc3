/*
 * Stand-in for the M.BindableProperty.Generator package's attribute (the package is not served
 * here). The package's source generator turns each [AutoBindable] field into a bindable property;
 * its output for the program's fields is written out beside this file (ToggleImageButton.g.cs).
 */
namespace Maui.BindableProperty.Generator.Core
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class AutoBindableAttribute : Attribute
    {
        /// <summary> Name of the property's default BindingMode member, e.g. nameof(BindingMode.TwoWay). </summary>
        public string DefaultBindingMode { get; set; }

        /// <summary> Name of the method to call when the property's value changes. </summary>
        public string CustomSetter { get; set; }
    }
}
