/*
 * Contract for components that report which base class type they register under.
 */
using System;

public interface IRegisteredComponent {
	Type GetRegisteredComponentBaseClassType();	
}
