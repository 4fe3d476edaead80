using System;
using System.Collections;
using System.Reflection;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Core {

    /// <summary> Manager and registry for all application components.</summary>
    /// <seealso cref="IComponent">
    /// </seealso>
    /// <seealso cref="ComponentBase">
    /// </seealso>
    public sealed class ComponentManager {
        private static readonly L10nKey L10nKeyIllegalComponent;

        private static ComponentManager singleton;
        /// <summary>
        /// Assigned in its field initializer, which runs before the static constructor body below.
        /// </summary>
        private static AisRes res = AisRes.GetInstance();

        static  ComponentManager() {
            L10nKey.InitializeLocalizationKeys(typeof(ComponentManager));
            // Created after the keys are named, so the instance never sees a key that has no name
            // yet.
            singleton = new ComponentManager();
        }

        /// <summary> Initializes a new instance of the ComponentManager class.</summary>
        private ComponentManager() {
            components = new Hashtable();
            defaultComponents = new Hashtable();
        }

        /// <summary> Returns the ComponentManager instance.</summary>
        /// <returns> the ComponentManager instance.
        /// </returns>
        public static ComponentManager GetInstance() {
            return singleton;
        }

        /// <summary> Registers the specified component as the default component instance for
        /// it's component interface. The component interface for the specified component
        /// is obtained by reflection. If a default component already has been registered for
        /// the type of the specified component it will be replaced by this component.
        /// <p>
        /// The specified component must have a unique name.
        /// 
        /// </summary>
        /// <param name="component">the component to register
        /// </param>
        /// <exception cref="ArgumentException.ArgumentException(System.String)">
        /// if the component does not implement any interface deriving from <code>IComponent</code>
        /// or the component could not be registered for any other reason.
        /// </exception>
        public void RegisterDefaultComponent(IComponent component) {
            if (component == null)
                throw new System.ArgumentNullException("component");
            if (component.Name == null)
                throw new InvalidComponentException();

            Type componentInterface = GetComponentInterface(component);
            // The indexer replaces any default already registered for this interface; only one
            // default per interface is kept.
            defaultComponents[componentInterface] = component;
            // The key is "<interface full name>/<name>", for example "Ns.IFoo/main". A duplicate
            // throws, and by then the default entry has already been added.
            components.Add(componentInterface.FullName + "/" + component.Name, component);
        }

        /// <summary> Registers the specified component instance for it's component interface.
        /// The component interface for the specified component is obtained by reflection.
        /// <p>
        /// The specified component must have a unique name.
        /// 
        /// </summary>
        /// <param name="component">the component to register
        /// </param>
        /// <exception cref="ArgumentException.ArgumentException(System.String)">
        /// if the component does not implement any interface deriving from <code>IComponent</code>
        /// or the component could not be registered for any other reason.
        /// </exception>
        public void RegisterComponent(IComponent component) {
            if (component == null)
                throw new System.ArgumentNullException("component");
            if (component.Name == null)
                throw new InvalidComponentException();

            Type componentInterface = GetComponentInterface(component);
            // The key uses the same "<interface>/<name>" form as RegisterDefaultComponent, so a
            // name used once as a default can't be registered again here.
            components.Add(componentInterface.FullName + '/' + component.Name, component);
        }

        /// <summary> Returns default component instance for the component registered 
        /// for the specified component interface.
        /// 
        /// </summary>
        /// <param name="componentType">the interface that the component must
        /// implement
        /// </param>
        /// <returns> the default component registered for that type or null
        /// if no such component have been registered.
        /// 
        /// </returns>
        /// <exception cref="ArgumentException.ArgumentException(System.String)">
        /// if the specified type is not an interface deriving from <code>IComponent</code>.
        /// </exception>
        public IComponent FindDefaultComponent(System.Type componentType) {
            if (componentType == null)
                throw new System.ArgumentNullException("componentType");          
            // The type must be an interface that itself derives from IComponent. Passing
            // IComponent itself fails this check.
            if (!componentType.IsInterface || componentType.GetInterface(typeof(IComponent).FullName) == null)
                throw new System.ArgumentOutOfRangeException("componentType");

            IComponent component = (IComponent)defaultComponents[componentType];

            return component;
        }

        /// <summary> Returns the component instance for the specified component interface and
        /// name.
        /// 
        /// </summary>
        /// <param name="componentType">the interface that the component must
        /// implement
        /// </param>
        /// <param name="name">the name of the component
        /// </param>
        /// <returns> the component registered for that type and name or null
        /// if no such component have been registered.
        /// 
        /// </returns>
        /// <exception cref="ArgumentException.ArgumentException(System.String)">
        /// if the specified type is not an interface deriving from <code>IComponent</code>.
        /// </exception>
        public IComponent FindComponent(System.Type componentType, System.String name) {
            if (componentType == null)
                throw new System.ArgumentNullException("componentType");
            if (!componentType.IsInterface || componentType.GetInterface(typeof(IComponent).FullName) == null)
                throw new System.ArgumentOutOfRangeException("componentType");
            
            // A null name gives the key "<interface>/", which never matches, because registration
            // rejects null names.
            IComponent component = (IComponent)components[componentType.FullName + '/' + name];

            return component;
        }

        /// <summary> Returns all component instances registered for the specified component
        /// interface. Not supported; always returns null.
        /// 
        /// </summary>
        /// <param name="componentType">the interface that the components must implement
        /// </param>
        /// <returns> null
        /// </returns>
        public IComponent[] FindComponents(System.Type componentType) {
            return null;
        }

        private Type GetComponentInterface(IComponent component) {
            Type type = component.GetType();
            TypeFilter filter = new TypeFilter(ComponentFilter);
            // Collects every interface on the component that derives from IComponent.
            Type[] componentInterfaces = type.FindInterfaces(filter, typeof(IComponent));

            // There must be exactly one such interface. Zero or several, for example an interface
            // plus one of its base interfaces, throws with that count.
            if (componentInterfaces == null || componentInterfaces.Length != 1) {
                int size = componentInterfaces == null ? 0 : componentInterfaces.Length;
                throw new System.ArgumentException(res.GetMessage(L10nKeyIllegalComponent, new Object[] {size}));
            } 

            return componentInterfaces[0];
        }

        private bool ComponentFilter(System.Type type, System.Object criteria) {
            return type.IsInterface && type.GetInterface(typeof(IComponent).FullName) != null;
        }

        private IDictionary components;
        private IDictionary defaultComponents;
    }
}
