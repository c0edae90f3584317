namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// The handler for requesting the options in a given context
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="cpt">The actor.</param>
    /// <param name="optionContext">The option context.</param>
    internal delegate void OptionsRequestHandler(object sender, ActorCpt cpt, OptionContext optionContext);
}
