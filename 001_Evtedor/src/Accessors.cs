/// <summary>
/// Two untyped delegates: one reads a value from a target object, the other writes one.
/// </summary>
public delegate object Getter(object target);

public delegate void Setter(object target, object value);
