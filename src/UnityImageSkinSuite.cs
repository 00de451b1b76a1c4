/*
 * Skin suite for UnityImage. Applying it to a GameObject registers a sprite from the default
 * package, named by AssetName, as the skin for that object's ImageSource property.
 */
using Autofac.Annotation;
using NAssetsDatabase;
using UICommon._3dpControl;
using UnityEngine;

namespace UnityImage
{
    /// <summary>
    /// 图片换肤套装
    /// </summary>
    [Register(typeof(SkinSuiteBase), typeof(UnityImage))]
    public class UnityImageSkinSuite : SkinSuiteBase
    {
        /// <summary>
        /// AssetPackage中的内置皮肤
        /// </summary>
        public override string DefaultIdentifier { get; set; } = "6b87b9f1-16ff-4080-8ca6-fd2246563e5c";

        /// <summary>
        /// A public field, so the asset can be changed before OnApply runs.
        /// </summary>
        public string AssetName = "图片_单选框_示例";

        protected override void OnApply(GameObject target)
        {
            var image = target.GetComponent<UnityImage>();
            RegisterAsSkin(
                image,
                "ImageSource",
                new AssetSprite
                {
                    PackIdentifier = DefaultIdentifier,
                    Asset = AssetName,
                    Category = Category.Image
                });
        }
    }
}
