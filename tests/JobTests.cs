/*
 * xUnit tests that build the container from the plug-in assembly, as the host does, and resolve
 * the catalogue entry, factory and skin by key. xUnit makes a new JobTests per test, so each test
 * gets its own container. Files are read relative to the working directory and under
 * AssetSprite.Root.
 */
using Autofac;
using Common;
using Common._3dpControl;
using System;
using System.IO;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace UnityImage.Tests
{
    public class JobTests
    {
        private readonly IContainer _container = ControlHost.BuildContainer(typeof(UnityImage).Assembly);
        /// <summary>
        /// Only read for its DefaultIdentifier and AssetName. The skin applied in
        /// SkinShowsTheBuiltInSprite comes from the container, so both must name the same asset.
        /// </summary>
        private readonly UnityImageSkinSuite _skin = new UnityImageSkinSuite();

        /// <summary>
        /// Keyed by "UnityImage", the value the catalogue test expects as info.Type.
        /// </summary>
        private IControlFactory Factory => _container.ResolveKeyed<IControlFactory>("UnityImage");

        [Fact]
        public void CatalogueNamesTheControlAndLoadsItsThumbnail()
        {
            var info = _container.ResolveKeyed<IControlInfo>("UnityImageInfo");
            Assert.Equal("UnityImage UnityImage UnityImage", $"{info.Type} {info.ControlName} {info.Tooltip}");
            Assert.Equal(File.ReadAllBytes("Resources/UnityImage.png"), info.ThumbnailTexture.data);
        }

        [Fact]
        public void CreateStartsSlicedAndInitializeRestoresDefaults()
        {
            var image = (UnityImage)Factory.Create();
            Assert.Equal(Image.Type.Sliced, image.GetImage().type);
            image.Color = default;
            image.PreserveAspect = true;
            // Control.Initialize resets only [UIDefaultValue] properties on a [DefaultValueClass]
            // type. This passes only if UnityImage marks Color with opaque white and
            // PreserveAspect with false.
            image.Initialize();
            Assert.Equal((new Color(1f, 1f, 1f, 1f), false), (image.GetImage().color, image.GetImage().preserveAspect));
        }

        [Fact]
        public void MountPutsTheControlOnTheTemplateAndRefusesNull()
        {
            var template = new GameObject();
            template.AddComponent<Image>();
            // Mount must return the very component that GetComponent finds on the template.
            Assert.Same(Factory.Mount(template), template.GetComponent<UnityImage>());
            Assert.Throws<ArgumentNullException>(() => Factory.Mount(null));
        }

        [Fact]
        public void InspectorPropertiesWriteTheImage()
        {
            var image = (UnityImage)Factory.Create();
            var sprite = new Sprite();
            image.FillType = Image.Type.Tiled;
            image.Color = default;
            image.PreserveAspect = true;
            image.StaticImg = sprite;
            var shown = image.GetImage();
            Assert.Equal((Image.Type.Tiled, default(Color), true, sprite), (shown.type, shown.color, shown.preserveAspect, shown.sprite));
        }

        [Fact]
        public void ImageSourceShowsTheSpriteBeforeTellingAndIgnoresAMissingAsset()
        {
            var image = (UnityImage)Factory.Create();
            Sprite told = null;
            // Keeps the sprite only if StaticImg already holds it, so a non-null told shows the
            // image changed before the callback ran.
            image.OnSpritefinishLoad = sprite => told = image.StaticImg == sprite ? sprite : null;
            image.ImageSource.PackIdentifier = _skin.DefaultIdentifier;
            image.ImageSource.Asset = _skin.AssetName;
            Assert.Equal(_skin.AssetName, told.name);
            told = null;
            // A missing file must not report a load, and the earlier sprite must stay shown.
            image.ImageSource.Asset = "missing";
            Assert.Null(told);
            Assert.Equal(_skin.AssetName, image.StaticImg.name);
        }

        [Fact]
        public void SkinShowsTheBuiltInSprite()
        {
            var template = new GameObject();
            template.AddComponent<Image>();
            var image = (UnityImage)Factory.Mount(template);
            // Applied after Mount, so the control is already on the template.
            _container.ResolveKeyed<SkinSuiteBase>(typeof(UnityImage)).Apply(template);
            Assert.Equal(_skin.AssetName, image.StaticImg.name);
        }
    }
}
