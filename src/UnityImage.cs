/*
 * A UI control that wraps a Unity Image component. Its properties read and write the Image cached
 * in OnAwake, so they depend on OnAwake having run first. ImageSource holds an AssetSprite whose
 * apply callback copies the loaded sprite onto the Image and then notifies OnSpritefinishLoad
 * listeners.
 */
using Common;
using Common._3dpControl;
using NAssetsDatabase;
using Newtonsoft.Json;
using System;
using UICommon;
using UICommon.Inspector;
using UICommon.Serialize;
using UnityEngine;
using UnityEngine.UI;

namespace UnityImage
{
    [DefaultValueClass]
    public class UnityImage : Control
    {
        private Image              _image;
        private bool               _preserveAspect = true;
        private readonly AssetSprite        _imageSource    = new AssetSprite();
        [JsonIgnore]
        public Action<Sprite> OnSpritefinishLoad;

        [JsonIgnore]
        public Sprite StaticImg
        {
            get
            {
                return _image.sprite;
            }
            set
            {
                _image.sprite = value;
            }
        }
        [InspectorLabel("填充类型")]
        public Image.Type FillType
        {
            get
            {
                return _image.type;
            }
            set { _image.type = value; }
        }
        public Image GetImage()
        {
            // Looks up the Image on each call instead of using the field cached in OnAwake.
            return transform.GetComponent<Image>();
        }

        internal void ClearDisplayFrame()
        {
            GetImage().sprite = null;
        }
        

        [InspectorLabel("图片颜色")]
        [UIDefaultValue(typeof(Color), 1f, 1f, 1f, 1f)]
        public Color Color
        {
            get { return _image.color; }
            set { _image.color = value; }
        }
        [InspectorLabel("原比例")]
        [UIDefaultValue(false)]
        public bool PreserveAspect
        {
            get { return _image.preserveAspect; }
            set
            {
                _preserveAspect = value;
                _image.preserveAspect = _preserveAspect;
            }
        }
        [InspectorLabel("图片资源")]
        public AssetSprite ImageSource
        {
            // Getter only: the same AssetSprite instance lasts for the control's lifetime, so
            // callers change its fields rather than replacing it.
            get => _imageSource;
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            _image       = GetComponent<Image>();
            // Sliced is only the starting type; FillType can change it later.
            _image.type  = Image.Type.Sliced;

            // On apply, the sprite goes through StaticImg onto the Image before listeners get it,
            // so handlers see the Image already updated. The second callback is an empty action.
            _imageSource.SetApplyCallback(gameObject, () =>
            {
                StaticImg = _imageSource.Sprite;
                OnSpritefinishLoad?.Invoke(StaticImg);
            }, () => { });
        }
    }
}
