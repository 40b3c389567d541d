using System;

using Foundation;
using UIKit;

using CoreGraphics;
using ObjCRuntime;
using DSSFramework;

namespace DSSFramework
{
    // @interface MTSlideToOpenView : UIView

    [BaseType(typeof(UIView), Name = "_TtC12DSSFramework17MTSlideToOpenView")]
    interface MTSlideToOpenView
    {
        // -(instancetype)initWithFrame:(CGRect)frame;
        [Export("initWithFrame:")]
        [DesignatedInitializer]
        NativeHandle Constructor(CGRect frame);

        // -(void)resetStateWithAnimation:(BOOL)animated;
        [Export("resetStateWithAnimation:")]
        void ResetStateWithAnimation(bool animated);

        // @property (copy, nonatomic) void (^ _Nullable animationChangedEnabledBlock)(BOOL);
        [NullAllowed, Export("animationChangedEnabledBlock", ArgumentSemantic.Copy)]
        [return: BlockCallback]
        Action<bool> AnimationChangedEnabledBlock { get; [param: BlockCallback] set; }


        // @property (nonatomic) double animationVelocity;
        [Export("animationVelocity")]
        double AnimationVelocity { get; set; }

        // @property (readonly, nonatomic, strong) UIView * _Nullable draggedView;
        [NullAllowed, Export("draggedView", ArgumentSemantic.Strong)]
        UIView DraggedView { get; }

        // @property (nonatomic) BOOL isEnabled;
        [Export("isEnabled")]
        bool IsEnabled { get; set; }

        // @property (copy, nonatomic) NSString * labelText;
        [Export("labelText")]
        string LabelText { get; set; }

        // @property (nonatomic) BOOL showSliderText;
        [Export("showSliderText")]
        bool ShowSliderText { get; set; }

        // @property (nonatomic, strong) UIColor * sliderBackgroundColor;
        [Export("sliderBackgroundColor", ArgumentSemantic.Strong)]
        UIColor SliderBackgroundColor { get; set; }

        // @property (nonatomic) CGFloat sliderCornerRadius;
        [Export("sliderCornerRadius")]
        nfloat SliderCornerRadius { get; set; }

        // @property (readonly, nonatomic, strong) UIView * _Nullable sliderHolderView;
        [NullAllowed, Export("sliderHolderView", ArgumentSemantic.Strong)]
        UIView SliderHolderView { get; }

        // @property (readonly, nonatomic, strong) UILabel * _Nullable sliderTextLabel;
        [NullAllowed, Export("sliderTextLabel", ArgumentSemantic.Strong)]
        UILabel SliderTextLabel { get; }

        // @property (nonatomic) CGFloat sliderViewTopDistance;
        [Export("sliderViewTopDistance")]
        nfloat SliderViewTopDistance { get; set; }

        // @property (nonatomic, strong) UIColor * slidingColor;
        [Export("slidingColor", ArgumentSemantic.Strong)]
        UIColor SlidingColor { get; set; }

        // @property (nonatomic, strong) UIColor * textColor;
        [Export("textColor", ArgumentSemantic.Strong)]
        UIColor TextColor { get; set; }

        // @property (nonatomic, strong) UIFont * textFont;
        [Export("textFont", ArgumentSemantic.Strong)]
        UIFont TextFont { get; set; }

        // @property (readonly, nonatomic, strong) UILabel * _Nullable textLabel;
        [NullAllowed, Export("textLabel", ArgumentSemantic.Strong)]
        UILabel TextLabel { get; }

        // @property (nonatomic) CGFloat textLabelLeadingDistance;
        [Export("textLabelLeadingDistance")]
        nfloat TextLabelLeadingDistance { get; set; }

        // @property (nonatomic, strong) UIColor * thumbnailColor;
        [Export("thumbnailColor", ArgumentSemantic.Strong)]
        UIColor ThumbnailColor { get; set; }

        // @property (nonatomic) CGFloat thumbnailViewStartingDistance;
        [Export("thumbnailViewStartingDistance")]
        nfloat ThumbnailViewStartingDistance { get; set; }

        // @property (nonatomic) CGFloat thumbnailViewTopDistance;
        [Export("thumbnailViewTopDistance")]
        nfloat ThumbnailViewTopDistance { get; set; }

        // @property (readonly, nonatomic, strong) UIImageView * _Nullable thumnailImageView;
        [NullAllowed, Export("thumnailImageView", ArgumentSemantic.Strong)]
        UIImageView ThumnailImageView { get; }

        // @property (readonly, nonatomic, strong) UIView * _Nullable view;
        [NullAllowed, Export("view", ArgumentSemantic.Strong)]
        UIView View { get; }

        // @property (weak, nonatomic) id _Nullable delegate;
        [NullAllowed, Export("delegate", ArgumentSemantic.Weak)]
        NSObject WeakDelegate { get; set; }

    }
}
