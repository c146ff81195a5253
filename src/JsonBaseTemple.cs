/*
 * Two-way SimpleJSON contract: produce a JSON object, or load from a node.
 */
using SimpleJSON;

public interface JsonBaseTemple
{
    JSONClass GetJson();
    void ParserJson(JSONNode p_node);
}
