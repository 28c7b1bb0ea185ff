/*
 * A contract for components that report their registered base class as a Type.
 */
using System;

public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}
