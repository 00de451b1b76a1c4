/*
 * Builds the plug-in's container, prints the catalogue entry, mounts a control on a template that
 * carries an Image and applies the registered skin to it, then creates a fresh control and prints
 * its starting state. Only with exactly three arguments does it also point the image source at an
 * asset.
 */
#:project ../src/UnityImage.csproj
// The host's part; given FOLDER PACKAGE ASSET, loads FOLDER/PACKAGE/ASSET.png into the created image.
using Autofac;
using Common;
using Common._3dpControl;
using NAssetsDatabase;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

var container = ControlHost.BuildContainer(typeof(UnityImage.UnityImage).Assembly);
var info = container.ResolveKeyed<IControlInfo>("UnityImageInfo");
WriteLine($"catalogue: {info.ControlName}, thumbnail {info.ThumbnailTexture?.data.Length ?? 0} bytes");

// The factory is keyed by the string the catalogue reports as Type, so both registrations must use
// the same key.
var factory = container.ResolveKeyed<IControlFactory>(info.Type);
var template = new GameObject();
template.AddComponent<Image>();
var mounted = (UnityImage.UnityImage)factory.Mount(template);
container.ResolveKeyed<SkinSuiteBase>(typeof(UnityImage.UnityImage)).Apply(template);
WriteLine($"skin: {mounted.StaticImg?.name ?? "none"}");

var image = (UnityImage.UnityImage)factory.Create();
WriteLine($"created: fill {image.FillType}, colour {image.Color}, preserve aspect {image.PreserveAspect}");
if (args.Length == 3)
{
    AssetSprite.Root = args[0];
    // The callback is set before the pack and asset are assigned, so the load can report through
    // it.
    image.OnSpritefinishLoad = sprite => WriteLine($"loaded: {sprite.name}, {sprite.texture.data.Length} bytes");
    image.ImageSource.PackIdentifier = args[1];
    image.ImageSource.Asset = args[2];
    WriteLine($"shown: {image.StaticImg?.name ?? "none"}");
}
