/// <summary>
/// Base of the data modules. Each module loads its rows in its constructor and is looked up by
/// GetName(), the full type name.
/// </summary>
public abstract class DataModuleBase
{
    public virtual string GetName()
    {
        return GetType().ToString();
    }

    public virtual void OnRegister()
    {

    }

    public virtual void OnUnregister()
    {

    }
}
