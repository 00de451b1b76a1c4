// Replacement for the host editor's framework: the members that the plug-in uses.
using Autofac;
using Autofac.Annotation;
using Common._3dpControl;
using NAssetsDatabase;
using System;
using System.IO;
using System.Reflection;
using UICommon;
using UICommon.Serialize;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;

namespace Autofac.Annotation
{
    public class RegisterAttribute(Type service, object key) : Attribute
    {
        public Type Service => service;
        public object Key => key;
    }
}

namespace Common
{
    public static class ControlHost
    {
        // Registers the pool, and each [Register] class of the plug-in as its service under its key.
        public static IContainer BuildContainer(Assembly plugin)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<ControlInstancePool>().As<IControlInstancePool>();
            foreach (var type in plugin.GetTypes())
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (register != null) builder.RegisterType(type).Keyed(register.Key, register.Service);
            }
            return builder.Build();
        }
    }

    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType { Public, Private }

        public CatalogType Type { get; set; }
    }

    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string type)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Resources", type + ".png");
            return File.Exists(path) ? new Texture2D { name = type, data = File.ReadAllBytes(path) } : null;
        }
    }
}

namespace Common._3dpControl
{
    public interface IControl { }

    public interface IControlInfo
    {
        string Type { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string ControlName { get; }
    }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public class Control : MonoBehaviour, IControl
    {
        internal override void Awake() => OnAwake();

        protected virtual void OnAwake() { }

        // Sets each [UIDefaultValue] property of a [DefaultValueClass] control back to that value.
        public void Initialize()
        {
            if (!GetType().IsDefined(typeof(DefaultValueClassAttribute))) return;
            foreach (var property in GetType().GetProperties())
            {
                var defaultValue = property.GetCustomAttribute<UIDefaultValueAttribute>();
                if (defaultValue != null) property.SetValue(this, defaultValue.Value);
            }
        }
    }
}

namespace UICommon
{
    public class DefaultValueClassAttribute : Attribute { }
}

namespace UICommon.Inspector
{
    public class InspectorLabelAttribute(string label) : Attribute
    {
        public string Label => label;
    }
}

namespace UICommon.Serialize
{
    public class UIDefaultValueAttribute(object value) : Attribute
    {
        public UIDefaultValueAttribute(Type type, params object[] args) : this(Activator.CreateInstance(type, args)) { }

        public object Value => value;
    }
}

namespace UICommon._3dpControl
{
    public interface IControlInstancePool
    {
        T Get<T>() where T : Control, new();
    }

    public class ControlInstancePool : IControlInstancePool
    {
        public T Get<T>() where T : Control, new()
        {
            var owner = new GameObject();
            owner.AddComponent<Image>();
            return owner.AddComponent<T>();
        }
    }

    public static class GameObjectExtensions
    {
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Control, new()
        {
            var control = gameObject.AddComponent<T>();
            control.Initialize();
            return control;
        }
    }

    public abstract class SkinSuiteBase
    {
        public abstract string DefaultIdentifier { get; set; }

        public void Apply(GameObject target) => OnApply(target);

        protected abstract void OnApply(GameObject target);

        // Binds by name: the AssetSprite that the control's property holds takes the skin's asset, and so loads it.
        protected void RegisterAsSkin(IControl control, string propertyName, AssetSprite skin)
        {
            var target = (AssetSprite)control.GetType().GetProperty(propertyName).GetValue(control);
            target.Category = skin.Category;
            target.PackIdentifier = skin.PackIdentifier;
            target.Asset = skin.Asset;
        }
    }
}

namespace NAssetsDatabase
{
    public enum Category { Image }

    public class AssetSprite
    {
        private string _packIdentifier;
        private string _asset;
        private Action _applied;
        private Action _failed;

        // Holds a folder for each package; an image asset is {Root}/{PackIdentifier}/{Asset}.png.
        public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        public Category Category { get; set; }
        public Sprite Sprite { get; private set; }

        public string PackIdentifier
        {
            get => _packIdentifier;
            set { _packIdentifier = value; Load(); }
        }

        public string Asset
        {
            get => _asset;
            set { _asset = value; Load(); }
        }

        public void SetApplyCallback(GameObject owner, Action applied, Action failed)
        {
            _applied = applied;
            _failed = failed;
        }

        private void Load()
        {
            if (_packIdentifier == null || _asset == null || _applied == null) return;
            var path = Path.Combine(Root, _packIdentifier, _asset + ".png");
            if (!File.Exists(path))
            {
                _failed();
                return;
            }
            Sprite = new Sprite { name = _asset, texture = new Texture2D { data = File.ReadAllBytes(path) } };
            _applied();
        }
    }
}
