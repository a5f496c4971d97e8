/*
 * Keeps one shared instance per subclass, persisted through the user data service under a key
 * built from the type name. The first access loads the stored object or, when none is stored,
 * builds a new one with the parameterless constructor, then runs AfterInitialization once before
 * returning it. Subclasses call Save to write the shared instance back under the same key.
 */
namespace Pelsara.Jalribex.Utils
{
    using Framework.Core.ServiceLocator;
    using Framework.UserData;

    public abstract class SingletonSerializedObject<T> where T : SingletonSerializedObject<T>, new()
    {
        private const string STORE_KEY_FORMAT = "{0}:data";
        private static T instance;

        protected SingletonSerializedObject()
        {
        }

        private static string STORE_KEY
        {
            // For a subclass named Foo, the key is "Foo:data", so renaming a subclass stops it
            // from finding data saved under its old name.
            get { return string.Format(STORE_KEY_FORMAT, typeof(T).Name); }
        }

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = LoadOrCreateInstance();
                    instance.AfterInitialization();
                }

                return instance;
            }
        }

        protected virtual void AfterInitialization()
        {
        }

        private static T LoadOrCreateInstance()
        {
            var userDataService = new ServiceReference<IUserDataService>();
            var iSerializedProgressObject = userDataService.Reference.GetObject<T>(STORE_KEY);

            if (iSerializedProgressObject == null)
            {
                iSerializedProgressObject = new T();
            }

            return iSerializedProgressObject;
        }

        protected virtual void Save()
        {
            var userDataService = new ServiceReference<IUserDataService>();
            // Writes the static instance rather than this, so calling Save on any other object of
            // the type still stores the shared one.
            userDataService.Reference.SetObject(STORE_KEY, instance);
        }
    }
}
