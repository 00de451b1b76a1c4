/*
 * Catalog entry for the UnityImage control, registered privately as an IControlInfo; its type,
 * tooltip and display name all return ControlSign.
 */
using Autofac;
using Autofac.Annotation;
using Common;
using Common._3dpControl;
using System;
using UnityEngine;

namespace UnityImage.Module
{
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Private)]
    [Register(typeof(IControlInfo), "UnityImageInfo")]
    class UnityImageInfo : IControlInfo
    {
        public const string ControlSign = "UnityImage";
        public string Type
        {
            get { return ControlSign; }
        }
        
        public Texture2D ThumbnailTexture
        {
            get
            {
                // The thumbnail is looked up by the type sign each time the property is read.
                return ResourceLoader.GetThumbnail(Type);
            }
        }
        public string Tooltip
        {
            get { return ControlSign; }
        }

        public string ControlName
        {
            get { return ControlSign; }
        }

    }
}
