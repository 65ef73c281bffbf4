// Stand-in for Unity's Unity.Collections.LowLevel.Unsafe: GameManager uses the namespace and calls nothing in it.
namespace Unity.Collections.LowLevel.Unsafe;
