using System;
using System.Windows;

namespace telmeVia.UiUtils
{
    /// <summary>
    /// 当某个元素的某个属性，用到 <![CDATA[<MultiBinding ItemsSource="{Binding}" <xxxx:MultiBindingDummyPropertys.Dummy1}="{Binding Xxx,NotifyOnSourceUpdated=True}"/> ... </MultiBinding>]]>
    /// 时，要实现每次 DataSource 改变时，都会执行一次该 MultiBinding 对象的 Convert 方法。
    /// 则，需要 写上 <![CDATA[<xxxx:MultiBindingDummyPropertys.Dummy1}="{Binding Xxx,NotifyOnSourceUpdated=True}"/>]]>
    /// 以上这个句话。
    /// 
    ///Xxx 为 DataItem 本身属性，且有 Property Changed 事件。
    /// 
    /// 注意，这样做之前，得先确保自己非用 MultiBinding 不可。
    /// 
    /// Dummy1 如果用在 XXX 的某个属性的绑定语句里。那么当修改 XXX某个属性值时，Dummy1所绑定的 Xxx 属性Path 值也改变。
    /// 目的就是为了让 MultiBinding 的 Convert 方法执行一次。
    /// </summary>
    public class MultiBindingDummyPropertys
    {
        /// <summary>
        /// The value is only a binding target and no code here reads it. When the bound Xxx
        /// changes, the MultiBinding's Convert runs again. Typed object with a null default, so a
        /// source of any type binds without conversion.
        /// </summary>
        public static readonly DependencyProperty Dummy1Property = DependencyProperty.RegisterAttached(
            "Dummy1", typeof(object), typeof(MultiBindingDummyPropertys), new PropertyMetadata(null));

        /// <summary>
        /// XAML needs this Set/Get pair to use the attached property. It is limited to UIElement.
        /// </summary>
        public static void SetDummy1(UIElement element, object value)
        {
            element.SetValue(Dummy1Property, value);
        }
        public static object GetDummy1(UIElement element)
        {
            return element.GetValue(Dummy1Property);
        }



        /// <summary>
        /// A second independent slot, so one element can carry a separate dummy binding for another
        /// property.
        /// </summary>
        public static readonly DependencyProperty Dummy2Property = DependencyProperty.RegisterAttached(
            "Dummy2", typeof(object), typeof(MultiBindingDummyPropertys), new PropertyMetadata(null));

        public static void SetDummy2(UIElement element, object value)
        {
            element.SetValue(Dummy2Property, value);
        }
        public static object GetDummy2(UIElement element)
        {
            return element.GetValue(Dummy2Property);
        }



        /// <summary>
        /// A third slot: at most three extra trigger bindings per element.
        /// </summary>
        public static readonly DependencyProperty Dummy3Property = DependencyProperty.RegisterAttached(
            "Dummy3", typeof(object), typeof(MultiBindingDummyPropertys), new PropertyMetadata(null));
        
        public static void SetDummy3(UIElement element, object value)
        {
            element.SetValue(Dummy3Property, value);
        }
        public static object GetDummy3(UIElement element)
        {
            return element.GetValue(Dummy3Property);
        }
    }
}
