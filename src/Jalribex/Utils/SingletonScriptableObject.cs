/*
 * Gives each ScriptableObject subclass one shared instance, loaded on first access from a
 * Resources asset named after the type. If no such asset exists, mobile builds log an error and
 * return null, while other platforms create an in-memory instance. A null result is not cached, so
 * each later access tries the load again.
 */
namespace Pelsara.Jalribex.Utils
{
    using UnityEngine;

    public abstract class SingletonScriptableObject<T> : ScriptableObject where T : SingletonScriptableObject<T>
    {
        private static T instance;

        protected SingletonScriptableObject()
        {

        }

         public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    // The path is the bare type name, so the asset must sit directly inside a
                    // Resources folder, for example Resources/UnlockVisuals.
                    instance = Resources.Load<T>(typeof(T).Name);

                    if (instance == null)
                    {
                        if (Application.isMobilePlatform)
                        {
                            Debug.LogError("Attempted to create " + typeof(T).Name + " during runtime. Please create this asset in the editor.");
                        }
                        else
                        {
                            instance = CreateScriptableObjectInstance();
                        }   
                    }
                }

                return instance;
            }
        }

        static T CreateScriptableObjectInstance()
        {
            return CreateInstance<T>();
        }
    }
}
