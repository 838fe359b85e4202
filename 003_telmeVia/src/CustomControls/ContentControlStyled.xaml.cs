/*
 * Gives a content control a grey text colour that fades to white while the mouse is over its
 * template root and back to grey when the mouse leaves. The constructor builds both storyboards
 * against this control's own foreground brush. The Loaded handler then attaches the mouse handlers
 * to the template root. Each handler first checks whether the templated parent is a selected list
 * box item and, if it is, leaves the colour as it is.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using telmeVia.UiUtils;

namespace telmeVia.CustomControls
{   
    public partial class ContentControlStyled : ContentControl
    {
        public ContentControlStyled()
        {
            // A new brush copied from the shared default keeps the animations from changing the
            // static instance. It must be a SolidColorBrush because both storyboards animate its
            // Color property.
            Foreground = new SolidColorBrush(defaultBrush.Color);
            Loaded += ContentControlStyled_Loaded;
            // Задать цвет шрифтов у этого контрола
            
            // Анимация к цвету обычного, не выбранного контрола

            ColorAnimationUsingKeyFrames toDefaultColor = new ColorAnimationUsingKeyFrames();
            // The end value equals defaultBrush's 102,102,102 and is reached linearly over 500 ms,
            // starting from whatever colour is current.
            toDefaultColor.KeyFrames.Add(new LinearColorKeyFrame
                                             {Value = new Color {A = 255, R = 102, G = 102, B = 102}, KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(500))});

            toDefaultColorStoryboard.Children.Add(toDefaultColor);
            Storyboard.SetTarget(toDefaultColor, this);
            Storyboard.SetTargetProperty(toDefaultColor, new PropertyPath("(ContentControl.Foreground).(SolidColorBrush.Color)"));
            
            // При подходании мыши к контрол
            
            ColorAnimationUsingKeyFrames toMouseoverColor = new ColorAnimationUsingKeyFrames();
            // White is reached in 200 ms, so the highlight appears faster than the 500 ms fade
            // back.
            toMouseoverColor.KeyFrames.Add(new LinearColorKeyFrame
                                               {Value = Colors.White, KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(200))});
            toMouseoverColorStoryboard.Children.Add(toMouseoverColor);
            Storyboard.SetTarget(toMouseoverColor, this);
            Storyboard.SetTargetProperty(toMouseoverColor, new PropertyPath("(ContentControl.Foreground).(SolidColorBrush.Color)"));
        }
        /// <summary>
        /// Подписка на события мышки корневого элемента шаблона
        /// </summary>
        private void ContentControlStyled_Loaded(object sender, RoutedEventArgs e)
        {
            // This runs on Loaded rather than in the constructor, once the template has been
            // applied and its root element exists.
            FrameworkElement templateRootElement = UiUtilsCommon.GetTemplateRootElement(this);
            templateRootElement.MouseEnter += templateRootElement_MouseEnter;
            templateRootElement.MouseLeave += templateRootElement_MouseLeave;
        }

        private void templateRootElement_MouseLeave(object sender, MouseEventArgs e)
        {
            // Если элемент выбран, то ничего не делать
            if (isSelected) return;
            // Иначе - подействовать на него - вернуть его обратно
            toDefaultColorStoryboard.Begin();
        }

        /// <summary>
        /// Begin replaces any animation already running on the same property, so entering during a
        /// fade-out starts from the partly faded colour.
        /// </summary>
        private void templateRootElement_MouseEnter(object sender, MouseEventArgs e)
        {
            // Если выбран - ничего не делать
            if (isSelected) return;
            // Иначе - изменить цвет шрифта
            toMouseoverColorStoryboard.Begin();
        }


        #region Storyboard
        // Цвет по-умолчанию
        private static readonly SolidColorBrush defaultBrush = new SolidColorBrush {Color = new Color() {A = 255, R = 102, G = 102, B = 102}};
        // Один - в дефолтный
        // Второй - в цвет при наведении мыши
        private readonly Storyboard toDefaultColorStoryboard = new Storyboard();
        private readonly Storyboard toMouseoverColorStoryboard = new Storyboard();
        #endregion
        // Выбран ли этот элемент
        private bool isSelected { get { return getIsSelected(); } }
        // TemplatedParent
        private FrameworkElement templatedParent;
        public FrameworkElement TemplatedParent
        {
            get
            {
                // The value is cached only once it is non-null; while the lookup returns null, it
                // is repeated on each access.
                if (templatedParent == null)
                {
                    templatedParent = templatedParent = UiUtilsCommon.GetTemplatedParent(this);
                }
                return templatedParent;
            }
        }


        #region Helpers
        // Выбран ли этот элемент?
        private bool getIsSelected()
        {
            bool returnValue = false;
            // Only a ListBoxItem parent counts, so any other parent, or none, is treated as not
            // selected.
            ListBoxItem parentAsListBoxItem = TemplatedParent as ListBoxItem;
            if (parentAsListBoxItem != null)
            {
                if (parentAsListBoxItem.IsSelected)
                {
                    returnValue = true;
                    return returnValue;
                }
            }
            return returnValue;
        }
        #endregion
    }
}
