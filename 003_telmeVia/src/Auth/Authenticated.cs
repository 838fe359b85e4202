/*
 * Gates a XAML element on the current user's role through attached properties. Setting ForAdmin or
 * ForAbonentOrAdmin stores which of the two was set in the element's own Resources. It then locks
 * the element at once and checks the role again on every Loaded event through GetIsLocked. Locking
 * disables a Control or collapses any other element; UseCollapsed adds a marker resource that
 * makes lockUi and unlockUi collapse and show instead. The Resources entries under initKey,
 * stateKey and useCollapsedKey are the only per-element state.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace telmeVia.Auth
{
    public class Authenticated
    {
        /// <summary>
        /// The default is a fresh object, so any value set in XAML differs from it and fires
        /// setAuthenticationMonitoring; the callback uses only which property changed, never the
        /// value.
        /// </summary>
        public static readonly DependencyProperty ForAdminProperty = DependencyProperty.RegisterAttached(
            "ForAdmin",
            typeof(Object),
            typeof(Authenticated),
            new PropertyMetadata(new Object(), setAuthenticationMonitoring));

        public static Object GetForAdmin(DependencyObject obj)
        {
            return obj.GetValue(ForAdminProperty);
        }

        public static void SetForAdmin(DependencyObject obj, Object value)
        {
            obj.SetValue(ForAdminProperty, value);
        }

        public static readonly DependencyProperty ForAbonentOrAdminProperty = DependencyProperty.RegisterAttached(
            "ForAbonentOrAdmin",
            typeof(Object),
            typeof(Authenticated),
            new PropertyMetadata(new Object(), setAuthenticationMonitoring));

        public static Object GetForAbonentOrAdmin(DependencyObject obj)
        {
            return obj.GetValue(ForAbonentOrAdminProperty);
        }

        public static void SetForAbonentOrAdmin(DependencyObject obj, Object value)
        {
            obj.SetValue(ForAbonentOrAdminProperty, value);
        }

        public static readonly DependencyProperty UseCollapsedProperty =
            DependencyProperty.RegisterAttached("UseCollapsed", typeof(Object), typeof(Authenticated), new PropertyMetadata(new Object(), setUseCollapsed));

        private static readonly string initKey = "Authenticated_For_Inited";

        private static readonly string stateKey = "Authenticated_For_State";

        private static readonly string useCollapsedKey = "Authenticated_UseCollapsed";

        public static Object GetUseCollapsed(DependencyObject obj)
        {
            return obj.GetValue(UseCollapsedProperty);
        }

        public static void SetUseCollapsed(DependencyObject obj, Object value)
        {
            obj.SetValue(UseCollapsedProperty, value);
        }

        private static void setUseCollapsed(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)depObj;

            // Unlocking runs while the marker is still absent, so it undoes a disable-style lock
            // (re-enabling a Control) before the mode switches; lockUi then collapses the element
            // under the new mode.
            unlockUi(element);
            element.Resources.Add(useCollapsedKey, new Object());
            lockUi(element);
        }

        private static void setAuthenticationMonitoring(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws InvalidCastException if the property is attached to something that
            // is not a FrameworkElement.
            var element = (FrameworkElement)depObj;

            // Only the first of ForAdmin or ForAbonentOrAdmin to reach an element counts; a later
            // one returns here without changing the stored rule or adding a second Loaded handler.
            if (element.Resources[initKey] != null)
                return;
            element.Resources.Add(initKey, new Object());
            // The DependencyProperty object itself is the stored rule, and GetIsLocked compares it
            // by reference.
            element.Resources.Add(stateKey, e.Property);
            // The element starts locked until Loaded checks the role.
            lockUi(element);

            // Loaded can fire more than once, and the role is checked each time.
            element.Loaded += element_Loaded;
        }

        private static void element_Loaded(Object sender, RoutedEventArgs e)
        {
            validateAuth(sender);
        }

        private static void validateAuth(Object sender)
        {
            var element = (FrameworkElement)sender;
            var isLocked = GetIsLocked(element);
            if (isLocked)
            {
                lockUi(element);
            }
            else
            {
                unlockUi(element);
            }
        }

        private static void lockUi(FrameworkElement element)
        {
            // Only the marker's presence matters, not its value.
            var useCollapsed = element.Resources[useCollapsedKey] != null;

            if (useCollapsed)
            {
                if (!element.Visibility.Equals(Visibility.Collapsed))
                    element.Visibility = Visibility.Collapsed;
            }
            else
            {
                // A Control is disabled rather than hidden; any other element is collapsed.
                var control = element as Control;

                if (control != null)
                {
                    if (control.IsEnabled)
                        control.IsEnabled = false;
                }
                else
                {
                    if (!element.Visibility.Equals(Visibility.Collapsed))
                        element.Visibility = Visibility.Collapsed;
                }
            }
        }

        private static void unlockUi(FrameworkElement element)
        {
            var useCollapsed = element.Resources[useCollapsedKey] != null;

            if (useCollapsed)
            {
                if (!element.Visibility.Equals(Visibility.Visible))
                    element.Visibility = Visibility.Visible;
            }
            else
            {
                var control = element as Control;

                if (control != null)
                {
                    if (!control.IsEnabled)
                        control.IsEnabled = true;
                }
                else
                {
                    if (!element.Visibility.Equals(Visibility.Visible))
                        element.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Returns true when the element must be locked. ForAdmin unlocks only when IsAdmin is
        /// true, and ForAbonentOrAdmin only when IsAbonentOrAdmin is true. An element with no
        /// stored rule stays locked.
        /// </summary>
        internal static bool GetIsLocked(FrameworkElement element)
        {
            var state = element.Resources[stateKey];
            var user = Authentication.Current.CurrentUser;
            if (state == ForAdminProperty)
            {
                return user.IsAdmin ? false : true;
            }
            if (state == ForAbonentOrAdminProperty)
            {
                return user.IsAbonentOrAdmin ? false : true;
            }
            return true;
        }
    }
}
