/*
 * Plain holder for one line of text with its font size, font attributes and colour.
 */
using System;
using Xamarin.Forms;

namespace MobileToken.Application.Utils
{
    public class ContentLine
    {
        public string ContentText;
        public Double ContentFontSize;
        public FontAttributes ContentFontAttributes;
        public Color ContentTextColor;
    }
}
