/*
 * Factory that produces UnityImage controls in two ways. Create takes an instance from the
 * injected pool and initializes it. Mount adds the component to an existing template object.
 */
using Autofac;
using Autofac.Annotation;
using Common;
using Common._3dpControl;
using System;
using UICommon._3dpControl;
using UnityEngine;

namespace UnityImage
{
    [Register(typeof(IControlFactory), "UnityImage")]
    class UnityImageFactory : IControlFactory
    {
        private readonly IControlInstancePool _instancePool;

        public UnityImageFactory(IControlInstancePool instancePool)
        {
            _instancePool = instancePool;
        }

        #region IControlFactory 成员

        public IControl Create()
        {
            var control = _instancePool.Get<UnityImage>();
            // Initialize runs on each instance taken from the pool, before it is returned.
            control.Initialize();
            return control;
        }

        /// <summary>
        /// 把控件挂在指定的模板上并初始化
        /// </summary>
        public IControl Mount(GameObject controlTemplate)
        {
            // A null template is rejected before any component is added.
            if (controlTemplate == null) throw new ArgumentNullException("controlTemplate");

            return controlTemplate.AddComponentAndInitialize<UnityImage>();
        }

        #endregion IControlFactory 成员
    }
}
