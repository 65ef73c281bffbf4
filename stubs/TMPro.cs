// Stand-in for TextMesh Pro: a text component keeps what is set, for the start to read.
using UnityEngine;

namespace TMPro;

public class TMP_Text : Component
{
    public string text;

    public void SetText(string value) => text = value;
}

public class TextMeshPro : TMP_Text
{
}

public class TextMeshProUGUI : TMP_Text
{
}
