// Stand-in for HOTween, an outside tweening library that no registry serves: TyreMovement names
// these namespaces and uses nothing from them.
namespace Holoville.HOTween { }
namespace Holoville.HOTween.Core { }
