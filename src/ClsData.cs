// Namespace named by the `using ClsData;` lines in Dradenia/Network; it holds no types.
namespace ClsData
{
}
