/*
 * A plain class whose only member is an empty public constructor.
 */
using Elravan.Configuration;

public class ConfigInitializer
{
    public ConfigInitializer()
    {
    }
}
