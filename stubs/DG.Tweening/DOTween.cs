// Stand-in for DOTween: the generated views import its namespace and use nothing from it.
namespace DG.Tweening
{
}
