/*
 * Base class for transformation components that compute part of a target document from a source
 * document. InitializeComponent must run before anything else, because every protected getter
 * returns a field it sets, and ComponentId reads through the stored component. Subclasses
 * implement TransformComponent and read the collaboration, the two context objects and the
 * component data through those getters. InvokeFunctoid finds a functoid package by name in the
 * collaboration's context, runs one of its methods and hands back the result.
 */
using System;


using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Transformation.Data;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Transformation
{
    public abstract class ComponentTransformation
    {

        private CollaborationBase collaboration;
        private LANSANIA.Transformation.TransformationContext transformationContext;
        private LANSANIA.Transformation.Data.TransformationComponent component;

        private LANSANIA.Adapter.Integration.Runtime.Context.ITransformationContext context;

        public ComponentTransformation()
        {
        }

        /// <summary>
        /// Stores four references that later calls depend on. The library's own
        /// TransformationContext and the adapter runtime's ITransformationContext are kept
        /// separately because subclasses pass both on to filter criteria.
        /// </summary>
        public void InitializeComponent(CollaborationBase collaborationBase, TransformationContext context, TransformationComponent component, LANSANIA.Adapter.Integration.Runtime.Context.ITransformationContext tContext)
        {

            this.collaboration = collaborationBase;
            this.transformationContext = context;
            this.component = component;
            this.context = tContext;

        }

        protected CollaborationBase Collaboration
        {
            get
            {
                return this.collaboration;
            }
        }

        protected string ComponentId
        {
            get
            {
                // Reads through the stored component, so this getter throws NullReferenceException
                // if InitializeComponent has not supplied a component.
                return this.component.Id;
            }
        }

        protected TransformationContext TransformationContext
        {
            get
            {
                return this.transformationContext;
            }
        }

        protected LANSANIA.Transformation.Data.TransformationComponent Component
        {
            get
            {

                return this.component;

            }

        }

        protected LANSANIA.Adapter.Integration.Runtime.Context.ITransformationContext Context
        {
            get
            {

                return this.context;
            }
        }


        #region ComponentTransformation Members

        public abstract void TransformComponent(LANSANIA.Adapter.Data.AisDocument targetDocument, LANSANIA.Adapter.Data.AisDocument sourceDocument, TransformationProperty targetProperty, TransformationProperty[] sourceProperties);


        #endregion

        /// <summary>
        /// Looks up the package by name in Collaboration.Context.Functoids and throws
        /// ArgumentOutOfRangeException when the lookup gives null. Format slot {0} receives the
        /// package name and {1} receives the method name.
        /// </summary>
        protected object InvokeFunctoid(string functoidPackage, string method, params object[] parameters)
        {
            FunctoidBase functoid = this.Collaboration.Context.Functoids[functoidPackage];
            if (functoid == null)
            {
                string message = "The functoid '{1}' can't be invoked since a functoid package with the name '{0}' doesn't exist.";
                message = string.Format(message, functoidPackage, method);

                throw new ArgumentOutOfRangeException(message, functoidPackage, "functoidPackage");
            }


            // Whatever Execute returns, including null, goes straight back to the caller without
            // conversion.
            return functoid.Execute(method, parameters);



        }


    }
}
