using System.Windows.Forms;

public class EditorControl : UserControl
{
    /// <summary>
    /// Set by editing handlers and reset by LoadValues so callers can tell whether the user altered
    /// anything.
    /// </summary>
    private bool m_changed = false;

    public virtual void LoadValues()
    {
    }

    public bool IsChanged()
    {
        return this.m_changed;
    }
    
    public void MarkChanged()
    {
        this.SetChanged(true);
    }
    
    public void SetChanged(bool changed)
    {
        this.m_changed = changed;
    }
}
