/*
 * Declares the delegate signatures for the program's events, with no logic of its own. Most take
 * only an event-argument object, so a handler learns everything from that object and not from who
 * raised the event.
 */
using System;

namespace Nortemex
{
    public delegate void NewGameFileEventHandler(NewGameFileEventArgs e);
    public delegate void ConfigChangedEventHandler(ConfigChangedEventArgs e);
    public delegate void ScriptChangedEventHandler(ScriptChangedEventArgs e);
    public delegate void InputFinishedEventHandler(InputFinishedEventArgs e);
    public delegate void PictureCreatedEventHandler(PictureCreatedEventArgs e);
    public delegate void GraphicsOffEventHandler(GraphicsOffEventArgs e);
    public delegate void InputModeEventHandler(InputModeEventArgs e);
    public delegate void GameFileErrorEventHandler(GameFileErrorEventArgs e);

    /// <summary>
    /// These three also pass a sender. The enabled-changed handler types its sender as
    /// SimpleToolBarButton and takes plain EventArgs, so handlers can reach the button without a
    /// cast.
    /// </summary>
    public delegate void ListViewItemClickedEventHandler(object sender, ListViewItemClickedEventArgs e);
    public delegate void ToolbarButtonClickedEventHandler(object sender, ToolbarButtonClickedEventArgs e);
    public delegate void ToolbarButtonEnabledChangedEventHandler(SimpleToolBarButton sender, EventArgs e);

    /// <summary>
    /// Like the first group, these Os-prefixed handlers get no sender, so any data they need must
    /// be carried in their args objects.
    /// </summary>
    public delegate void OsDrawLineEventHandler(OsDrawLineEventArgs e);
    public delegate void OsFillEventHandler(OsFillEventArgs e);
    public delegate void OsClearGraphicsEventHandler(OsClearGraphicsEventArgs e);
    public delegate void OsShowBitmapEventHandler(OsShowBitmapEventArgs e);
    public delegate void OsSetColourEventHandler(OsSetColourEventArgs e);

    public delegate void OsInputEventHandler(OsInputEventArgs e);
    public delegate void OsReadcharEventHandler(OsReadcharEventArgs e);
    public delegate void OsGetGameFileEventHandler(OsGetGameFileEventArgs e);

    public delegate void OsLoadFileEventHandler(OsLoadFileEventArgs e);
    public delegate void OsSaveFileEventHandler(OsSaveFileEventArgs e);
    public delegate void OsGraphicsEventHandler(OsGraphicsEventArgs e);
    public delegate void OsFlushEventHandler(OsFlushEventArgs e);
}
