/*
 * Logs the stored demo account in and checks the menu that UIManager builds once init has finished
 * and mail has arrived: the partner panel is current and shown together with the upper info bar,
 * and SwapPanel hides it and makes the mail list current, with Welcome as its first row.
 */
using System;
using UnityEngine;
using Xunit;

// The main menu after login: UIManager.InitMenu on a running client.
public class MainMenuTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public MainMenuTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	[Fact]
	public void LoginOpensTheMainMenu()
	{
		Client.Start(m_Server, "demo", "demo123");
		Client.RunUntil(() => Main.gUIManager.InitFinish && Main.gPlayer.sMailList.Count > 0);

		UIManager ui = Main.gUIManager;
		Assert.Same(ui.panelMainPartnerGO, Main.currentPanel);
		Assert.True(ui.panelMainPartnerGO.activeInHierarchy);
		Assert.True(ui.panelUpperInfoGO.activeInHierarchy);
		Assert.False(ui.panelMailListGO.activeSelf);

		ui.SwapPanel(ui.panelMailListGO);
		Assert.False(ui.panelMainPartnerGO.activeSelf);
		Assert.Same(ui.panelMailListGO, Main.currentPanel);
		Assert.Equal("Welcome", ui.panelMailList.gridMail.GetComponentInChildren<OneMailInfo>().labelTitle.text);
	}
}
