/*
 * Lazily created singleton holding a key-to-text table read once from the Resources asset
 * Language/english. Each child of the root element contributes its key and value attributes, and
 * getString returns null for an unknown key.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using UnityEngine;

public class X_ReadXml{

	//单例模式 
	private static X_ReadXml readXml;
	
	public Dictionary<string,string> dictionary=new Dictionary<string, string>();
	
	/// 构造函数,读取初始化XML文件
	private X_ReadXml () {
	
		readLanguageFromXml();
		
	}
	/// 获得读取语言的实例
	public static X_ReadXml getInstance() {
	
		if(readXml==null) {
	
			readXml=new X_ReadXml();
	
		}
	
		return readXml;
	
	}
	
	/// 读取语言
	private void readLanguageFromXml() {
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		TextAsset xmlText=Resources.Load("Language/english") as TextAsset;
        // Parsing happens outside the try, so malformed XML escapes the constructor. A duplicate
        // key or a non-element child fails inside the try, is logged, and leaves the entries read
        // so far in place.
        xmlDoc.LoadXml(xmlText.text.Trim());
		
		try {
			XmlNode root=xmlDoc.SelectSingleNode("root");
			if (root!=null) {
				XmlNodeList list=root.ChildNodes;
				
				foreach(XmlNode node in list){
					XmlElement element=(XmlElement)node;
					string key=element.GetAttribute("key");
					string value=element.GetAttribute("value");
					dictionary.Add(key,value);
					
				}
			}
		
			
		} catch(Exception e) {
			Debug.Log("Exception=ReadXml=readLanguageFromXml=>"+e.ToString());
	
		}
	}
	/// 通过key值获得相应的语言文本
	public string getString(string key) {
		if (dictionary.ContainsKey(key)) {
			return dictionary[key];
		}
		return null;
	}
}
