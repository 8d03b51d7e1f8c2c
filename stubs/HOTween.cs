// Stand-in for the HOTween tween library: src/ imports these two namespaces and calls nothing in
// them. An empty namespace only exists inside one compilation, so src/Game.csproj compiles this file.
namespace Holoville.HOTween { }
namespace Holoville.HOTween.Core { }
