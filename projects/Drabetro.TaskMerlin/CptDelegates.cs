/*
 * Declares the event and callback signatures shared by the cpt layers and their controls. The
 * actor load and unload handlers carry a flag for logging in or out, and the configure handler
 * passes on a saved handler, which is later called with an OptionContext.
 */
using System;

namespace Drabetro.TaskMerlin
{
	public delegate void CptTagEventHandler(object sender, Cpt cpt, object tag);
	public delegate void ExceptionHandler(object sender, Exception e);
	public delegate void CptDataLoadEventHandler(object sender, bool firstTime);
	public delegate void ActorCptEventHandler(object sender, ActorCpt actorCpt);
	public delegate void ActorCptLoadEventHandler(object sender, ActorCpt actorCpt, bool loggingIn);
	public delegate void ActorCptUnloadEventHandler(object sender, ActorCpt actorCpt, bool loggingOut);
	internal delegate void ActorCptConfigureHandler(object sender, ActorCpt actorCpt, object context, ActorCptConfigureSavedHandler savedHandler);
	internal delegate void ActorCptConfigureSavedHandler(object sender, ActorCpt actorCpt, OptionContext context);
	public delegate void ClipEventHandler(object sender, ClipEventArgs e);
	public delegate void DepthClipEventHandler(object sender, DepthClipEventArgs e);
	/// <summary>
	/// These two delegates have the same signature but are distinct types, so an instance of one
	/// cannot be passed where the other is expected.
	/// </summary>
	public delegate string CptStringMethod(Cpt cpt);
	public delegate string DescriptionMethod(Cpt cpt);
}
