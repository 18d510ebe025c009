/*
 * Keeps a single AddinListProvider shared across all ModularCache instances.
 */
namespace ObdaTra
{
    class ModularCache
    {
        private static AddinListProvider _listProvider;

        /// <summary>
        /// Instance accessor, but setting it changes the value every instance sees.
        /// </summary>
        public AddinListProvider ListProvider
        {
            get { return _listProvider; }
            set { _listProvider = value; }
        }
    }
}
