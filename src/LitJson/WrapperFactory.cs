/*
 * Delegate type that creates a new IJsonWrapper with no arguments.
 */
namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory();
}
