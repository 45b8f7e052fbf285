/*
 * Binding converter that turns an integer language index into its MainPage.langs entry;
 * ConvertBack throws, so only one-way bindings work.
 */
using System;
using Windows.UI.Xaml.Data;

namespace LangTransRT
{
    public class LanguageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return MainPage.langs[(int)value];
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
