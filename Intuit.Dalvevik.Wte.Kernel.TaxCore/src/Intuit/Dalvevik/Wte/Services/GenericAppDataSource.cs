namespace Intuit.Dalvevik.Wte.Services
{
}
