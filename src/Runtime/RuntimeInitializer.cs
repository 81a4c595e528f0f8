/*
 * Exposes a static Initialize hook called during record construction; its body is empty.
 */
namespace Runtime
{
    internal class RuntimeInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }

        public RuntimeInitializer()
        {
        }
    }
}
