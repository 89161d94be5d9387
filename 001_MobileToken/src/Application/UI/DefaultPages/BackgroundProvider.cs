/*
 * Wraps a given view in a branded background: a RelativeLayout in the main background colour with
 * a banner icon in the top-left corner, a square logo in the top-right corner, and the given view
 * centred in the space below the logo. Each call to GetViewCenteredOnBackground builds a fresh
 * layout with fresh images. Every size and position is computed by constraint lambdas from the
 * parent's current size each time layout runs.
 */
using MobileToken.Application.Constants;
using MobileToken.Application.Data;
using MobileToken.Application.Utils;
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class BackgroundProvider : IBackgroundProvider
    {
        /// <summary>
        /// _BuildBackground replaces these with new instances. The centre constraints read
        /// _LogoImage.Height each time they are evaluated, so they follow the logo of the most
        /// recently built background.
        /// </summary>
        private Image _LogoImage = new Image();
        private Image _IconImage = new Image();
        private Image _BackgroundWavesImage = new Image();

        public BackgroundProvider() { }

        private RelativeLayout _BuildBackground()
        {
            _LogoImage = new Image();
            _IconImage = new Image();
            _LogoImage.Source = ImageSource.FromFile(FileName.iSMLogo);
            _LogoImage.Aspect = Aspect.AspectFit;
            LayoutConstraints logoConstraints = _GetLogoConstraints();

            _IconImage.Source = ImageSource.FromFile(FileName.BackgroundIcon);
            _IconImage.Aspect = Aspect.AspectFit;
            LayoutConstraints backgroungConstraints = _GetIconConstraints();

            RelativeLayout relLayout = new RelativeLayout()
            {
                BackgroundColor = Settings.GUIColor.MainBackgroundColor,
            };
            // Children are added icon first, then logo, then the centred view, so later ones are
            // drawn over earlier ones where they overlap.
            relLayout.Children.Add(_IconImage,
              xConstraint: backgroungConstraints.X,
              yConstraint: backgroungConstraints.Y,
              widthConstraint: backgroungConstraints.Width,
              heightConstraint: backgroungConstraints.Height);

            relLayout.Children.Add(_LogoImage,
              xConstraint: logoConstraints.X,
              yConstraint: logoConstraints.Y,
              widthConstraint: logoConstraints.Width,
              heightConstraint: logoConstraints.Height);

            return relLayout;
        }

        private LayoutConstraints _GetCenterLayoutConstraints(View IN_viewToCenter)
        {
            return new LayoutConstraints
            {
                X = Constraint.RelativeToParent((parent) =>
                {
                    // This leaves a 2.5% margin on each side. For a 400-wide parent, X = 200 - 190
                    // = 10 and the width is 380.
                    return parent.Width / 2 - parent.Width * 0.95 / 2;
                }),
                Y = Constraint.RelativeToParent((parent) =>
                {
                    // This simplifies to the logo height plus 2.5% of the remaining height. With a
                    // parent height of 800 and a logo height of 100, Y = 100 + 17.5 = 117.5 and
                    // the height is 665.
                    return (parent.Height - _LogoImage.Height) / 2 + _LogoImage.Height - ((parent.Height - _LogoImage.Height) * 0.95) / 2;
                }),
                Width = Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width * 0.95;
                }),
                Height = Constraint.RelativeToParent((parent) =>
                {
                    return (parent.Height - _LogoImage.Height) * 0.95;
                })
            };
        }

        private LayoutConstraints _GetIconConstraints()
        {
            return new LayoutConstraints()
            {
                X = Constraint.RelativeToParent((parent) =>
                {
                    return 0;
                }),
                Y = Constraint.RelativeToParent((parent) =>
                {
                    return 0;
                }),
                Width = Constraint.RelativeToParent((parent) =>
                {
                    // Width is 65% of the parent's shorter side and height is 40% of that width. A
                    // 400x800 parent gives a 260x104 icon at the origin.
                    return parent.Width < parent.Height ? parent.Width * 0.65 : parent.Height * 0.65;
                }),
                Height = Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width < parent.Height ? parent.Width * 0.65 * 0.4 : parent.Height * 0.65 * 0.4;
                })
            };
        }

        private LayoutConstraints _GetLogoConstraints()
        {
            return new LayoutConstraints()
            {
                X = Constraint.RelativeToParent((parent) =>
                {
                    // The logo is a square of a quarter of the shorter side, aligned to the right
                    // edge. For 400x800 it is 100x100 at X = 300; in landscape 800x400 it is
                    // 100x100 at X = 700.
                    return parent.Width < parent.Height ? parent.Width - parent.Width * 0.25 : parent.Width - parent.Height * 0.25;
                }),
                Y = Constraint.RelativeToParent((parent) =>
                {
                    return 0;
                }),
                Width = Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width < parent.Height ? parent.Width * 0.25 : parent.Height * 0.25;
                }),
                Height = Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width < parent.Height ? parent.Width * 0.25 : parent.Height * 0.25;
                }),
            };
        }

        /// <summary>
        /// Returns the background layout itself, with IN_viewToCenter added as its last child.
        /// </summary>
        public View GetViewCenteredOnBackground(View IN_viewToCenter)
        {
            RelativeLayout parentBackgroundLayout = _BuildBackground();

            LayoutConstraints centerConstraint = _GetCenterLayoutConstraints(IN_viewToCenter);

            parentBackgroundLayout.Children.Add(IN_viewToCenter,
                xConstraint: centerConstraint.X,
                yConstraint: centerConstraint.Y,
                widthConstraint: centerConstraint.Width,
                heightConstraint: centerConstraint.Height);

            return parentBackgroundLayout;
        }
    }
}
