using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Framework.UserData
{
	/// <summary>
	/// A value kept in user data under a key. It is read through IUserDataService the first time
	/// Value is used (the default value when nothing is stored) and written back by Save.
	/// </summary>
	public class UserDataObject<T>
	{
		private readonly string key;
		private T value;
		private bool loaded;
		private ServiceReference<IUserDataService> userDataService;

		public UserDataObject( string key, T defaultValue )
		{
			this.key = key;
			this.value = defaultValue;
		}

		public T Value
		{
			get
			{
				if( !loaded )
				{
					Load();
				}
				return value;
			}
		}

		private void Load()
		{
			userDataService.Reference.GetObject( key, ref value );
			loaded = true;
		}

		public void Save()
		{
			userDataService.Reference.SetObject( key, Value );
		}
	}
}
