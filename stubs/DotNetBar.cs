// Stand-in for DevComponents.DotNetBar, a commercial control library that no package registry
// serves. FullMethod and FrmForoushSurvey only import its namespace and use none of its types.
namespace DevComponents.DotNetBar
{
}
