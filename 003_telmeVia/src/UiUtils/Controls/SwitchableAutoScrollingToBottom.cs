/*
 * Keeps a scrollable view pinned to its bottom as content grows, unless the user has scrolled
 * away. After loading, it finds a ScrollViewer, which is either the content itself or the scroll
 * host of ItemsControl content. It then subscribes to that viewer's child height changes or to the
 * item changes. Both paths end in ProcessAutoScroll, which compares the offset with the
 * ScrollableHeight remembered from the last call, decides whether to follow, stores the new height
 * and queues the scroll.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace telmeVia.UiUtils.Controls
{
    public class SwitchableAutoScrollingToBottom : ContentControl
    {
        private const Boolean AllowDebugOutput = false;

        private ScrollViewer ScrollViewer { get; set; }
        /// <summary>
        /// This is the ScrollableHeight seen on the previous ProcessAutoScroll call. It starts at
        /// 0, which NeedStartAutoScroll treats as content that has not overflowed yet.
        /// </summary>
        private Double _lastScrollableHeight;

        public SwitchableAutoScrollingToBottom()
        {
            this.Loaded += this.SwitchableAutoScrollingToBottom_Loaded;
        }

        private void SwitchableAutoScrollingToBottom_Loaded(Object sender, RoutedEventArgs e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(this.InitWatching);
        }

        private void InitWatching()
        {
            if (this.Visibility == Visibility.Collapsed)
            {
                return;
            }

            if (this.Content == null)
            {
                return;
            }

            this.ScrollViewer = this.Content as ScrollViewer;

            if (this.ScrollViewer != null)
            {
                this.StartWatchingScrollViewerWithContent();
                return;
            }

            var itemsControl = this.Content as ItemsControl;
            
            if (itemsControl == null)
            {
                // Content that is neither a ScrollViewer nor an ItemsControl is rejected, so a
                // plain panel fails at load time.
                throw new NotSupportedException(String.Format("Element {0} must have Content of type {1} or {2} or be empty.", this.GetType().Name, typeof(ItemsControl), typeof(ScrollViewer)));
            }

            // GetScrollHost can still return null at this point, and the items handler retries the
            // lookup.
            this.ScrollViewer = itemsControl.GetScrollHost() ?? this.ScrollViewer;
            this.StartWatchingItemsControl(itemsControl);
        }

        private void StartWatchingItemsControl(ItemsControl itemsControl)
        {
            itemsControl.ItemContainerGenerator.ItemsChanged += this.ItemContainerGenerator_ItemsChanged;
        }

        private void StartWatchingScrollViewerWithContent()
        {
            var frameworkElement = this.ScrollViewer.Content as FrameworkElement;

            if (frameworkElement == null)
            {
                return;
            }

            // Only a FrameworkElement child is watched; with any other child nothing is subscribed
            // and auto-scroll never runs.
            frameworkElement.SizeChanged += this.ScrollViewerChildSizeChanged;
        }

        private void ItemContainerGenerator_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            if (this.ScrollViewer == null)
            {
                var itemsControl = this.Content as ItemsControl;
                if (itemsControl != null)
                {
                    this.ScrollViewer = itemsControl.GetScrollHost();
                }

                if (this.ScrollViewer == null)
                {
                    return;
                }
            }

            this.ProcessAutoScroll(ProcessingFor.ItemsControlItemsChanged);
        }

        private void ScrollViewerChildSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Width-only resizes do not change the vertical range, so they are ignored.
            if (e.NewSize.Height == e.PreviousSize.Height)
            {
                return;
            }

            this.ProcessAutoScroll(ProcessingFor.ScrollViewerChildSizeChanged);
        }

        private void ProcessAutoScroll(ProcessingFor processingFor)
        {
            Boolean enableTimeWindow;
            var otherTabsInSameWindowBug = false;

            if (!this.NeedStartAutoScroll())
            {
                switch (processingFor)
                {
                    case ProcessingFor.ItemsControlItemsChanged:
                        // Follow only if the view sits at the current bottom, so items that change
                        // under a scrolled-up view leave it in place.
                        enableTimeWindow = this.ScrollViewer.VerticalOffset == this.ScrollViewer.ScrollableHeight;
                        if (!enableTimeWindow)
                        {
                            if (this.ExistOtherTabsInSameWindowBugForScrollHostInItemsControl())
                            {
                                enableTimeWindow = true;
                                otherTabsInSameWindowBug = true;
                            }
                        }
                        break;

                    case ProcessingFor.ScrollViewerChildSizeChanged:
                        // The offset is compared with the height stored on the previous call,
                        // because ScrollableHeight already includes the growth. For example, with
                        // 300 stored and an offset of 300, a child that grows to 450 gives 300
                        // equal to 300, so the view scrolls to 450; with an offset of 100 it stays
                        // put.
                        enableTimeWindow = this.ScrollViewer.VerticalOffset == this._lastScrollableHeight;
                        break;

                    default:
                        throw new NotSupportedException(String.Format("Logical error in {0}.", this.GetType()));
                }
            }
            else
            {
                enableTimeWindow = true;
            }

            otherTabsInSameWindowBug = true;

            // The height is stored on every call, whether or not a scroll follows, so the next
            // comparison uses it.
            this._lastScrollableHeight = this.ScrollViewer.ScrollableHeight;

            if (enableTimeWindow)
            {
                // The two nested BeginInvoke calls push the scroll two dispatcher passes later,
                // and ScrollableHeight is read only when the inner one runs.
                Deployment.Current.Dispatcher.BeginInvoke(() => Deployment.Current.Dispatcher.BeginInvoke(() => this.ScrollViewer.ScrollToVerticalOffset(this.ScrollViewer.ScrollableHeight)));
            }
        }

        private Boolean ExistOtherTabsInSameWindowBugForScrollHostInItemsControl()
        {
            // This is true when the offset still sits at the bottom recorded last time, even if
            // ScrollableHeight has changed since.
            return this._lastScrollableHeight == this.ScrollViewer.VerticalOffset;
        }

        private Boolean NeedStartAutoScroll()
        {
            // Scroll unconditionally when there is nothing to scroll, or when content first
            // overflows: a stored 0 with a current 120 gives true.
            return this.ScrollViewer.ScrollableHeight == 0 || (this._lastScrollableHeight == 0 && 0 < this.ScrollViewer.ScrollableHeight);
        }

        private enum ProcessingFor
        {
            NotInited,
            ScrollViewerChildSizeChanged,
            ItemsControlItemsChanged
        }
    }
}
